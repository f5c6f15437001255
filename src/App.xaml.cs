/*
 * Sets up the Xamarin.Forms app: the constructor initializes FlowListView, enables the
 * experimental swipe, carousel and indicator views, and shows MainPage. Every caller shares one
 * DataBase held in a static field. On start, main-thread work checks the rating conditions, stores
 * the photo purchase state and may show the first-run instructions.
 */
using DLToolkit.Forms.Controls;
using MemoryCard.Db;
using MemoryCard.Settings;
using System;
using System.IO;
using Xamarin.Forms;

namespace MemoryCard
{
    public partial class App : Application
    {
        static DataBase database;

        public App()
        {
            InitializeComponent();
            FlowListView.Init();
            Device.SetFlags(new string[] { "SwipeView_Experimental", "CarouselView_Experimental", "IndicatorView_Experimental" });

            MainPage = new MainPage();
        }

        public static DataBase DataBase
        {
            get
            {
                // Created on first access and kept, so every later call returns the same instance
                // backed by memoryCard.db in local application data.
                if (database == null)
                    database = new DataBase(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "memoryCard.db"));
                    
                return database;
            }
        }

        protected override void OnStart()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Проверяем условия для показа диалога с оценкой приложения
                await RatingSettings.CheckData(); 

                // Проверяем, куплена ли функция
                BuyFunctionSettings.IsBuyAddPhoto =
                    await BuyFunction.CheckPurchased("com.dalrilor.memorycard.inapp.function.addphoto");

                // Инструкция при первом открытии программы
                if (await DataBase.Collections.FirstOrDefaultAsync() == null)
                {
                    // Shown modally over MainPage only when the Collections table has no rows at
                    // all.
                    await Current.MainPage.Navigation.PushModalAsync(new InstructionFirstOpenPage());
                }
            });
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
