/*
 * Checks what happens as the app starts. Each PhoneHost.Start call counts as one start, and the
 * rating tests rely on that. The tests cover the first-start guide, moving through its faces and
 * closing it, the four tab titles, and the rating question that begins at the fifth start.
 */
using MemoryCard.Resources.Localization;
using MemoryCard.Settings;
using MemoryCard.ViewModels;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace MemoryCard.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void FirstStartShowsTheTabsWithTheGuideOnTopAndNoPurchase()
        {
            var app = PhoneHost.Start();

            // With no collection yet, the guide page is shown over the tabs on the first start.
            Assert.IsType<InstructionFirstOpenPage>(Screen);
            var tabs = ((TabbedPage)app.MainPage).Children;
            Assert.Equal(new[] { AppStrings.CollectTitle, AppStrings.StudyTitle, AppStrings.LoadingCollectionTitle, AppStrings.MenuTitle },
                new[] { tabs[0].Title, tabs[1].Title, tabs[2].Title, tabs[3].Title });
            Assert.False(BuyFunctionSettings.IsBuyAddPhoto);
        }

        [Fact]
        public void NoGuideOnceACollectionExists()
        {
            // One existing collection is enough to skip the guide.
            AddCollection("Words");

            PhoneHost.Start();

            Assert.IsType<CollectPage>(Screen);
        }

        [Fact]
        public void GuideMovesBackAndNextAndCloses()
        {
            PhoneHost.Start();
            var guide = ScreenModel<InstructionViewModelFirstOpen>();
            var first = guide.InstructionFace;

            // Back on the first face does nothing, and Next followed by Back returns the same face
            // object.
            Execute(guide.BackCommand);
            Assert.Same(first, guide.InstructionFace);
            Execute(guide.NextCommand);
            Assert.NotSame(first, guide.InstructionFace);
            Execute(guide.BackCommand);
            Assert.Same(first, guide.InstructionFace);

            Execute(guide.SkipCommand);
            Assert.IsType<CollectPage>(Screen);
        }

        [Fact]
        public void NextOnTheLastFaceClosesTheGuide()
        {
            PhoneHost.Start();
            var guide = ScreenModel<InstructionViewModelFirstOpen>();

            int faces = 0;
            // The bound of 20 stops the loop if Next never closes the guide. Six Next presses walk
            // through every face and close it.
            while (Screen is InstructionFirstOpenPage && faces < 20)
            {
                Assert.NotNull(guide.InstructionFace.Title);
                Execute(guide.NextCommand);
                faces++;
            }

            Assert.Equal(6, faces);
            Assert.IsType<CollectPage>(Screen);
        }

        [Fact]
        public void RatingIsAskedFromTheFifthStartUntilAnswered()
        {
            for (int i = 0; i < 4; i++)
            {
                PhoneHost.Start();
            }
            Assert.Equal(0, Count(AppStrings.RatingQuestion));

            // The reply is queued before the fifth start, so the question reads "y". Agreeing
            // opens the store address, and a sixth start does not ask again.
            Input("y");
            PhoneHost.Start();
            Assert.Equal(1, Count(AppStrings.RatingQuestion));
            Assert.Contains("market://details?id=com.dalrilor.memorycard", Output.ToString());

            PhoneHost.Start();
            Assert.Equal(1, Count(AppStrings.RatingQuestion));
        }

        [Fact]
        public void RatingRefusedOpensNothingAndIsNotAskedAgain()
        {
            // No reply is queued, so the question asked at the fifth start gets no "y". Nothing is
            // opened, and the sixth start does not ask again.
            for (int i = 0; i < 5; i++)
            {
                PhoneHost.Start();
            }
            PhoneHost.Start();

            Assert.Equal(1, Count(AppStrings.RatingQuestion));
            Assert.DoesNotContain("market://", Output.ToString());
        }
    }
}
