/*
 * Steps through a fixed list of six guide faces, each made of a title, a text and an image name.
 * _index holds the face being shown, and a change to InstructionFace is raised whenever it moves.
 * Next past the last face, or Skip at any time, closes the modal page that holds the guide.
 */
using System.Collections.Generic;
using MemoryCard.Models;
using MemoryCard.Resources.Localization;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    public class InstructionViewModelFirstOpen : CollectionViews.ViewModelBase
    {
        private readonly Page _page;
        private readonly List<InstructionFace> _faces = new List<InstructionFace>
        {
            new InstructionFace(AppStrings.CollectAdd, AppStrings.InstructionCreateCollection, "createcollectionbackground"),
            new InstructionFace(AppStrings.CardAdd, AppStrings.InstructionCreateCard, "createcard"),
            new InstructionFace(AppStrings.CardSwipeEdit, AppStrings.InstructionEditCard, "instructioneditcard"),
            new InstructionFace(AppStrings.CardSwipeInformation, AppStrings.InstructionInformationCard, "instructioninformationcard"),
            new InstructionFace(AppStrings.StudyTitle, AppStrings.InstructionStudyNext, "studyStart.png"),
            new InstructionFace(AppStrings.TechniqueName, AppStrings.TechniqueDescription, "studyEnd.png")
        };
        /// <summary>
        /// Stays between 0 and 5: Back stops at the first face, and Next closes the page instead of
        /// moving past the last one.
        /// </summary>
        private int _index;

        public InstructionViewModelFirstOpen(Page page)
        {
            _page = page;
        }

        public InstructionFace InstructionFace => _faces[_index];

        // Next on the last face closes the guide.
        public Command NextCommand => new Command(async () =>
        {
            if (_index == _faces.Count - 1)
            {
                await _page.Navigation.PopModalAsync();
                return;
            }
            _index++;
            // This change is raised by hand because InstructionFace is computed from _index and
            // has no setter.
            OnPropertyChanged(nameof(InstructionFace));
        });

        public Command BackCommand => new Command(() =>
        {
            if (_index > 0)
            {
                _index--;
                OnPropertyChanged(nameof(InstructionFace));
            }
        });

        public Command SkipCommand => new Command(async () => await _page.Navigation.PopModalAsync());
    }
}
