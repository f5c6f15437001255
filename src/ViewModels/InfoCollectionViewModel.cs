/*
 * Summarises a card collection for an info screen as a progress ratio, a motivational text chosen
 * from that ratio, and a donut chart of cards per pack. Everything is computed once in the
 * constructor, and the order matters: ProgressMax must be set before GetProgress, which divides by
 * it and fills the per-pack counts and ProgressCurrent. GetMotivation then reads ProgressCurrent,
 * and the counts become progress items and chart entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microcharts;
using MemoryCard.Resources.Localization;
using SkiaSharp;

namespace MemoryCard.ViewModels
{
    public class InfoCollectionViewModel : CollectionViews.ViewModelBase
    {
        ObservableCollection<CardViewModel> _cards;
        /// <summary>
        /// Card counts per pack slot, filled by GetProgress and handed to Models.Progress to build
        /// the chart.
        /// </summary>
        List<int> _data;
        List<ChartEntry> entries = new List<ChartEntry>();

        /// <summary>
        /// Each card can score at most SIZE * HOW_MANY_MAX = 18, reached at pack 6 with HowMany 3:
        /// (6-1)*3+3 = 18; five cards therefore give a ProgressMax of 90.
        /// </summary>
        public const int SIZE = 6;
        public const int HOW_MANY_MAX = 3;

        double _progressCurrent;
        double _progressMax;

        public DonutChart chart { get; set; }

        public int CountCards { get; set; }

        public ObservableCollection<Models.Progress> Progresses { get; set; }

        public double ProgressCurrent
        {
            get { return _progressCurrent; }
            set { SetProperty(ref _progressCurrent, value); }
        }

        public double ProgressMax
        {
            get { return _progressMax; }
            set { SetProperty(ref _progressMax, value); }
        }

        public string Motivation { get; set; }

        public InfoCollectionViewModel(ObservableCollection<CardViewModel> cards) 
        {
            _cards = cards;
            CountCards = _cards.Count;

            ProgressMax = CountCards * SIZE * HOW_MANY_MAX;

            GetProgress();
            
            if (_data == null)
                return;

            
            GetMotivation(ProgressCurrent);

            Progresses = new Models.Progress(_data).Generate();
            // Each generated item becomes one chart entry holding its value and colour.
            foreach (var progress in Progresses)
            {
                // The colour is built from the red, green and blue channels only.
                entries.Add(new ChartEntry(progress.Data)
                {
                    Color = new SKColor(progress.Color.R, progress.Color.G, progress.Color.B)
                });
            }

            chart = new DonutChart { Entries = entries };
        }
        void GetProgress()
        {
            // Packs 1 to 4 each have their own slot, packs 5 to 7 share the fifth, and pack 8 or
            // higher goes to the last; a pack below 1 fills no slot.
            List<int> value = new List<int> { 0, 0, 0, 0, 0, 0};
            int progress = 0;
            foreach (var c in _cards)
            {
                if (c.NumberPack == 1 )
                {
                    value[0] += 1;
                }

                else if (c.NumberPack == 2)
                {
                    value[1] += 1;
                }

                else if (c.NumberPack == 3)
                {
                    value[2] += 1;
                }

                else if (c.NumberPack == 4)
                {
                    value[3] += 1;
                }

                else if (c.NumberPack ==  5)
                {
                    value[4]+= 1;
                }

                else if(c.NumberPack == 6)
                {
                    value[4] += 1;
                }

                else if (c.NumberPack == 7)
                {
                    value[4] += 1;
                }

                else if (c.NumberPack >= 8)
                {
                    value[5]+= 1;
                }

                // A card's score is added whether or not it was counted in a slot; for example,
                // pack 2 with HowMany 1 plus pack 1 with HowMany 0 gives 4 + 0 = 4.
                progress += CountProgress(c);
            }
            _data = value;
            // A fully learned collection shows 0.999 rather than 1, which falls in the last
            // motivation band; a collection with no cards shows 0.
            if(progress == ProgressMax && CountCards > 0)
            {
                ProgressCurrent = 0.999;
            } else
            {
                // An int divided by a double gives a real ratio, so for two cards the example
                // gives 4 / 36 ≈ 0.111. The floor of 1 stops an empty collection from computing 0
                // / 0.
                ProgressCurrent = progress / Math.Max(ProgressMax, 1);
            }
        }

        /// <summary>
        /// Picks one of sixteen localized texts by testing ranges in order, so the first match
        /// wins; for example, 0.111 lies in [0.1, 0.19) and picks the second. Negative values take
        /// the first text, while 1 or more matches none and leaves Motivation unchanged.
        /// </summary>
        void GetMotivation(double res)
        {
            // Each band starts where the one before ends, so every value in [0, 1) gets a text.
            if( res < 0.10 )
            {
                Motivation = AppStrings.InfoCollectionMotivation1;
            }
            else if( res >= 0.1 && res < 0.19)
            {
                Motivation = AppStrings.InfoCollectionMotivation2;
            }
            else if (res >= 0.19 && res < 0.21)
            {
                Motivation = AppStrings.InfoCollectionMotivation3;
            }
            else if (res >= 0.2 && res < 0.29)
            {
                Motivation = AppStrings.InfoCollectionMotivation4;
            }
            else if (res >= 0.29 && res < 0.31)
            {
                Motivation = AppStrings.InfoCollectionMotivation5;
            }
            else if (res >= 0.31 && res < 0.5)
            {
                Motivation = AppStrings.InfoCollectionMotivation6;
            }
            else if (res >= 0.5 && res < 0.51)
            {
                Motivation = AppStrings.InfoCollectionMotivation7;
            }
            else if (res >= 0.51 && res < 0.6)
            {
                Motivation = AppStrings.InfoCollectionMotivation8;
            }
            else if (res >= 0.6 && res < 0.7)
            {
                Motivation = AppStrings.InfoCollectionMotivation9;
            }
            else if (res >= 0.7 && res < 0.79)
            {
                Motivation = AppStrings.InfoCollectionMotivation10;
            }
            else if (res >= 0.79 && res < 0.81)
            {
                Motivation = AppStrings.InfoCollectionMotivation11;
            }
            else if (res >= 0.81 && res < 0.89)
            {
                Motivation = AppStrings.InfoCollectionMotivation12;
            }
            else if (res >= 0.89 && res < 0.91)
            {
                Motivation = AppStrings.InfoCollectionMotivation13;
            }
            else if (res >= 0.91 && res < 0.95)
            {
                Motivation = AppStrings.InfoCollectionMotivation14;
            }
            else if (res >= 0.95 && res < 0.99)
            {
                Motivation = AppStrings.InfoCollectionMotivation15;
            }
            else if (res >= 0.99 && res < 1)
            {
                Motivation = AppStrings.InfoCollectionMotivation16;
            }
        }
        /// <summary>
        /// Scores a card at HOW_MANY_MAX points for each pack past pack 1, plus its HowMany; for
        /// example, pack 3 with HowMany 2 scores 2*3+2 = 8.
        /// </summary>
        int CountProgress(CardViewModel card)
        {
            return (card.NumberPack - 1) * HOW_MANY_MAX  + card.HowMany;
        }
    }
}
