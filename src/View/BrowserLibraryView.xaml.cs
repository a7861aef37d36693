using System.Windows.Controls;

namespace BrowserLibrary.View
{
    /// <summary>
    /// The preset browser: the category tree and the presets of the current category. Its
    /// DataContext is a BrowserLibraryViewModel.
    /// </summary>
    public partial class BrowserLibraryView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the BrowserLibraryView class.
        /// </summary>
        public BrowserLibraryView()
        {
            InitializeComponent();
        }
    }
}
