/*
 * Gathers the complaint form into a ComplaintModel (GetComplaint) for two uses: SubmitCommand's
 * can-execute check through ComplaintHelper.CheckAllNeed, and sending through
 * ComplaintHelper.SubmitAsync. The details and phone setters re-raise CanExecuteChanged, so the
 * button follows typing. The view reaches the phone box and the details box through the two Action
 * properties. Photos hold each picked file's bytes from the moment it is added.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Tool;

namespace Wallpaper.ViewModels
{
    /// <summary>
    /// The complaint form shared by ComplaintWindow and the settings page's ComplaintView. After
    /// the server accepts a complaint the form gives way to the thank-you panel
    /// (FeedbackVisibility).
    /// </summary>
    public class ComplaintsViewModel : ViewModelBase
    {
        /// <summary>
        /// Visible from the start; Submit collapses it after a success, and nothing here shows the
        /// form again.
        /// </summary>
        private Visibility complaintsVisibility = Visibility.Visible;
        public Visibility ComplaintsVisibility
        {
            get { return complaintsVisibility; }
            set
            {
                if (complaintsVisibility == value) return;
                complaintsVisibility = value;
                RaisePropertyChanged(nameof(ComplaintsVisibility));
            }
        }

        private Visibility feedbackVisibility = Visibility.Collapsed;
        public Visibility FeedbackVisibility
        {
            get { return feedbackVisibility; }
            set
            {
                if (feedbackVisibility == value) return;
                feedbackVisibility = value;
                RaisePropertyChanged(nameof(FeedbackVisibility));
            }
        }

        /// <summary>
        /// 投诉图片
        /// </summary>
        public ObservableCollection<PhotoInfo> Photos { get; } = new ObservableCollection<PhotoInfo>();

        private string projectName;
        public string ProjectName
        {
            get { return projectName; }
            set
            {
                // Ordinal comparison, so a change only in letter case still counts and is raised;
                // null to null is no change.
                if (string.Equals(projectName, value, StringComparison.Ordinal)) return;
                projectName = value;
                RaisePropertyChanged(nameof(ProjectName));
            }
        }

        private string complaintDetails;
        public string ComplaintDetails
        {
            get { return complaintDetails; }
            set
            {
                if (string.Equals(complaintDetails, value, StringComparison.Ordinal)) return;
                complaintDetails = value;
                RaisePropertyChanged(nameof(ComplaintDetails));
                // The submit button's can-execute reads this value, so it must be asked to
                // re-check, or the button keeps its old state.
                SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        private string phoneNumber;
        public string PhoneNumber
        {
            get { return phoneNumber; }
            set
            {
                if (string.Equals(phoneNumber, value, StringComparison.Ordinal)) return;
                phoneNumber = value;
                RaisePropertyChanged(nameof(PhoneNumber));
                // Same reason as for the details: the phone number takes part in the can-execute
                // check.
                SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        private string orderNumber;
        public string OrderNumber
        {
            get { return orderNumber; }
            set
            {
                if (string.Equals(orderNumber, value, StringComparison.Ordinal)) return;
                orderNumber = value;
                RaisePropertyChanged(nameof(OrderNumber));
            }
        }

        /// <summary>
        /// Called by the phone box on each change: takes its text as the phone number.
        /// </summary>
        public Action<object, TextChangedEventArgs> TextChangedAction { get; set; }

        /// <summary>
        /// Called when the details box loses focus: the submit button re-checks its state.
        /// </summary>
        public Action ComplaintTextChangedAction { get; set; }

        public RelayCommand AddPhotoCommand { get; }

        /// <summary>
        /// Enabled once the details and an 11-digit phone number are filled in.
        /// </summary>
        public RelayCommand SubmitCommand { get; }

        public ComplaintsViewModel()
        {
            AddPhotoCommand = new RelayCommand(AddPhoto);
            // Each can-execute query builds a new ComplaintModel, with the photo list, and counts
            // CheckAllNeed's problems; the button is enabled only when there are none.
            SubmitCommand = new RelayCommand(Submit, () => ComplaintHelper.CheckAllNeed(GetComplaint()).Length == 0);
            // The box's text is trimmed; a sender that is not a TextBox makes the phone number
            // null.
            TextChangedAction = (sender, e) => PhoneNumber = (sender as TextBox)?.Text.Trim();
            // Binds to this SubmitCommand instance, so it has to come after the assignment above;
            // earlier, SubmitCommand would still be null here.
            ComplaintTextChangedAction = SubmitCommand.RaiseCanExecuteChanged;
        }

        private ComplaintModel GetComplaint()
        {
            return new ComplaintModel
            {
                ProjectName = ProjectName,
                ComplaintDetails = ComplaintDetails,
                PhoneNumber = PhoneNumber,
                OrderNumber = OrderNumber,
                Photos = Photos.Select(p => p.BinaryData).ToList()
            };
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        public void AddPhoto()
        {
            var dialog = new OpenFileDialog
            {
                CheckFileExists = true,
                Multiselect = true,
                Filter = LanguageHelper.GetValue("L_Image") + "|*.jpg;*.jpeg;*.png;*.bmp;"
            };
            // True only when the user confirmed a selection; cancelling adds nothing.
            if (dialog.ShowDialog().Value)
            {
                foreach (var file in dialog.FileNames)
                {
                    // The whole file is read into memory now, so later changes on disk do not
                    // reach the complaint; the same file picked twice is added twice.
                    Photos.Add(new PhotoInfo
                    {
                        FilePath = file,
                        FileName = Path.GetFileNameWithoutExtension(file),
                        BinaryData = File.ReadAllBytes(file)
                    });
                }
            }
        }

        /// <summary>
        /// 提交投诉: problems are shown together in one box; on success the form is emptied and the
        /// thank-you panel shows.
        /// </summary>
        public async void Submit()
        {
            // The result is a list of text keys; an empty list means the server accepted the
            // complaint.
            string[] errors = await ComplaintHelper.SubmitAsync(GetComplaint());
            if (errors.Length != 0)
            {
                // Each key is translated and the lines are joined, so two problems show as two
                // lines in one box.
                MessageBox.Show(string.Join("\r\n", errors.Select(LanguageHelper.GetValue)));
                return;
            }
            // Chained assignment sets all three to null, and each raises its own change. The phone
            // number is kept, and clearing the details also makes the button re-check.
            ProjectName = ComplaintDetails = OrderNumber = null;
            Photos.Clear();
            // Hiding the form and showing the thank-you panel happen only after the fields and
            // photos are emptied.
            ComplaintsVisibility = Visibility.Collapsed;
            FeedbackVisibility = Visibility.Visible;
        }
    }
}
