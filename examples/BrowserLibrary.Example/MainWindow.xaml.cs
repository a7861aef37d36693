using System.Linq;
using System.Windows;
using Api;
using BrowserLibrary.ViewModels;

namespace BrowserLibrary.Example
{
    /// <summary>
    /// Hosts the browser the way an editor does: it creates the view model with its document and
    /// shows what each applied preset sends back.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the MainWindow class.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            var viewModel = new BrowserLibraryViewModel(new ExampleDocument());
            viewModel.TitleAttributeChangedEvent += TitleAttributeChanged;
            Browser.DataContext = viewModel;
        }

        /// <summary>
        /// Shows the attribute type and every value of the data that the preset's parser made.
        /// </summary>
        private void TitleAttributeChanged(object sender, TitleAttributeChangedEventArgs e)
        {
            var data = e.Data;
            var text = data as string ?? (data == null ? "null" : data.GetType().Name + ": " + string.Join(", ",
                data.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + " = " + p.GetValue(data))));
            Applied.Text = e.AttributeType + " -> " + text;
        }
    }
}
