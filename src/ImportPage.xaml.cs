/*
 * Builds the import page, creating an ImportViewModel with this page and the shared dialog
 * service, and binds the page to it.
 */
using MemoryCard.ViewModels;
using Xamarin.Forms;

namespace MemoryCard
{
	public partial class ImportPage : ContentPage
	{
		ImportViewModel viewModel;

		public ImportPage()
		{
			InitializeComponent();

			viewModel = new ImportViewModel(this, Acr.UserDialogs.UserDialogs.Instance);
			BindingContext = viewModel;
		}
	}
}
