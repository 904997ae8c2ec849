/*
 * Window bound to LessonTaughtViewModel that shows the view model's errors in message boxes and
 * loads classes and lessons on construction. Closing saves the class being edited, and the error
 * handler is detached once the window has closed.
 */
using WelriFen.App.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;

namespace WelriFen.App.Views
{
    public partial class LessonTaughtWindow : Window
    {
        private readonly LessonTaughtViewModel _viewModel;
        public bool IsLicenseActive { get; set; } = true;

        public LessonTaughtWindow(LessonTaughtViewModel viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            // Subscribed before Load, so errors raised while loading are shown.
            _viewModel.ErrorOccurred += ShowError;
            DataContext = _viewModel;
            _viewModel.Load();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Runs on every close path, including the exit button, before base closing handling.
            _viewModel.SaveCurrentClass();
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Detached so the view model no longer holds a reference to this window after it
            // closes.
            _viewModel.ErrorOccurred -= ShowError;
            base.OnClosed(e);
        }

        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ShowError(string message)
        {
            MessageBox.Show(this, message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
