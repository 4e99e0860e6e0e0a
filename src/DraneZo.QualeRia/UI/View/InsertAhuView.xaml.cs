/*
 * Window that binds to a closable view model and closes itself when that model raises
 * CloseRequest.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraneZo.QualeRia.UI.View
{
    public partial class InsertAhuView : Window
    {
        public InsertAhuView(Base.IClosableViewModel viewModel)
        {
            InitializeComponent();
            viewModel.CloseRequest += () => this.Close();
            DataContext = viewModel;
        }
    }
}
