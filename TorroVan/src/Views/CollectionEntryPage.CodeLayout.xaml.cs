/*
 * Builds the collection entry page in code. Receipt fields are bound two-way to ReceiptDat,
 * followed by Cancel and Save buttons and a pending bill list, with a hidden bill-allocation
 * overlay laid over everything.
 */
using TorroVan.ViewModels;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class CollectionEntryPage : ContentPage
    {
        bool BillAllocation = false;

        private CollectionEntryPage CollectionEntry;
        private ContentView PopUpBillAllocation;
        private CollectionView BillRefList;

        private void InitializeComponent()
        {
            CollectionEntry = this;
            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("CollectionEntry", this);

            Shell.SetNavBarIsVisible(this, true);
            SetBinding(TitleProperty, new Binding("Title"));

            var rootGrid = new Grid
            {
                BackgroundColor = (Color)Application.Current.Resources["Accent"]
            };

            var mainGrid = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(3),
                BackgroundColor = Color.White,
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = 60 });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = 300 });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = 30 });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = 30 });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var customerNameLabel = new Label
            {
                TextColor = Color.MidnightBlue,
                FontSize = 18
            };
            Grid.SetRow(customerNameLabel, 0);
            customerNameLabel.SetBinding(Label.TextProperty, new Binding("CustomerName", BindingMode.OneWay));
            mainGrid.Children.Add(customerNameLabel);

            var entryGrid = new Grid
            {
                Margin = new Thickness(10, 0, 0, 0),
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            Grid.SetRow(entryGrid, 1);
            foreach (double height in new double[] { 40, 40, 40, 50, 50, 40, 40 })
                entryGrid.RowDefinitions.Add(new RowDefinition { Height = height });
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 100 });
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 240 });

            string[] captions = { "Amount :", "Payment Mode :", "Cheque Number  :", "Cheque Date :", "Bank :", "Bill Reference :", "Narration  :" };
            for (int row = 0; row < captions.Length; row++)
            {
                var caption = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    Text = captions[row],
                    TextColor = Color.MidnightBlue
                };
                Grid.SetColumn(caption, 0);
                Grid.SetRow(caption, row);
                entryGrid.Children.Add(caption);
            }

            var amountEntry = new Entry
            {
                StyleId = "AmountEntry",
                Keyboard = Keyboard.Numeric,
                HorizontalTextAlignment = TextAlignment.End,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Entry)),
                TextColor = Color.MidnightBlue
            };
            Grid.SetColumn(amountEntry, 1);
            Grid.SetRow(amountEntry, 0);
            amountEntry.SetBinding(Entry.TextProperty, new Binding("ReceiptDat.RecAmt", BindingMode.TwoWay));
            entryGrid.Children.Add(amountEntry);

            var paymentModeGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            Grid.SetColumn(paymentModeGrid, 1);
            Grid.SetRow(paymentModeGrid, 1);
            paymentModeGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            paymentModeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            paymentModeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var cashOption = new RadioButton
            {
                TextColor = Color.MidnightBlue,
                Content = "Cash"
            };
            Grid.SetColumn(cashOption, 0);
            cashOption.SetBinding(RadioButton.IsCheckedProperty, new Binding("ReceiptDat.IsCash", BindingMode.TwoWay));
            paymentModeGrid.Children.Add(cashOption);

            var bankOption = new RadioButton
            {
                TextColor = Color.MidnightBlue,
                Content = "Bank"
            };
            Grid.SetColumn(bankOption, 1);
            bankOption.SetBinding(RadioButton.IsCheckedProperty, new Binding("ReceiptDat.IsCredit", BindingMode.TwoWay));
            paymentModeGrid.Children.Add(bankOption);
            entryGrid.Children.Add(paymentModeGrid);

            var chequeNumberEntry = new Entry
            {
                StyleId = "ChqNoEntry",
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Entry)),
                TextColor = Color.MidnightBlue
            };
            Grid.SetColumn(chequeNumberEntry, 1);
            Grid.SetRow(chequeNumberEntry, 2);
            chequeNumberEntry.SetBinding(Entry.TextProperty, new Binding("ReceiptDat.ChqNo", BindingMode.TwoWay));
            entryGrid.Children.Add(chequeNumberEntry);

            var chequeDatePicker = new DatePicker
            {
                TextColor = Color.MidnightBlue
            };
            Grid.SetColumn(chequeDatePicker, 1);
            Grid.SetRow(chequeDatePicker, 3);
            chequeDatePicker.SetBinding(DatePicker.DateProperty, new Binding("ReceiptDat.ChqDate", BindingMode.TwoWay));
            entryGrid.Children.Add(chequeDatePicker);

            var bankPicker = new Picker
            {
                Title = "Select Bank",
                ItemDisplayBinding = new Binding("Name", BindingMode.OneWay)
            };
            Grid.SetColumn(bankPicker, 1);
            Grid.SetRow(bankPicker, 4);
            bankPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("BankList", BindingMode.OneWay));
            bankPicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedBank", BindingMode.TwoWay));
            entryGrid.Children.Add(bankPicker);

            var allocationModeGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            Grid.SetColumn(allocationModeGrid, 1);
            Grid.SetRow(allocationModeGrid, 5);
            allocationModeGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            allocationModeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            allocationModeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var autoOption = new RadioButton
            {
                TextColor = Color.MidnightBlue,
                Content = "Auto"
            };
            Grid.SetColumn(autoOption, 0);
            autoOption.SetBinding(RadioButton.IsCheckedProperty, new Binding("ReceiptDat.IsOnAcc", BindingMode.TwoWay));
            allocationModeGrid.Children.Add(autoOption);

            var manualOption = new RadioButton
            {
                TextColor = Color.MidnightBlue,
                Content = "Manual"
            };
            Grid.SetColumn(manualOption, 1);
            allocationModeGrid.Children.Add(manualOption);
            entryGrid.Children.Add(allocationModeGrid);

            var narrationEntry = new Entry
            {
                StyleId = "NarrationEntry",
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Entry)),
                TextColor = Color.MidnightBlue
            };
            Grid.SetColumn(narrationEntry, 1);
            Grid.SetRow(narrationEntry, 6);
            narrationEntry.SetBinding(Entry.TextProperty, new Binding("ReceiptDat.Narration", BindingMode.TwoWay));
            entryGrid.Children.Add(narrationEntry);
            mainGrid.Children.Add(entryGrid);

            var buttonGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            Grid.SetRow(buttonGrid, 2);
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var cancelButton = new Button
            {
                Margin = new Thickness(0, 10, 10, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Cancel",
                BackgroundColor = (Color)Application.Current.Resources["Primary"],
                TextColor = Color.White
            };
            Grid.SetColumn(cancelButton, 0);
            cancelButton.Clicked += Cancel_Receipt_Clicked;
            buttonGrid.Children.Add(cancelButton);

            var saveButton = new Button
            {
                Margin = new Thickness(0, 10, 10, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Save",
                BackgroundColor = (Color)Application.Current.Resources["Primary"],
                TextColor = Color.White
            };
            Grid.SetColumn(saveButton, 1);
            saveButton.Clicked += Save_Receipt_Clicked;
            buttonGrid.Children.Add(saveButton);
            mainGrid.Children.Add(buttonGrid);

            var pendingBillsTitleGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            Grid.SetRow(pendingBillsTitleGrid, 3);
            pendingBillsTitleGrid.Children.Add(new Label
            {
                Text = "Pending Bills",
                FontAttributes = FontAttributes.Italic,
                TextColor = Color.MidnightBlue,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label))
            });
            mainGrid.Children.Add(pendingBillsTitleGrid);

            var pendingBillHeaderGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            Grid.SetRow(pendingBillHeaderGrid, 4);
            foreach (double width in new double[] { 75, 60, 70, 70, 70 })
                pendingBillHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
            pendingBillHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });

            string[] pendingBillHeaders = { "Date", "Bill No", "Amount", "Pending Amount", "Balance" };
            for (int column = 0; column < pendingBillHeaders.Length; column++)
            {
                var header = new Label
                {
                    Text = pendingBillHeaders[column],
                    TextColor = Color.MidnightBlue
                };
                Grid.SetColumn(header, column);
                pendingBillHeaderGrid.Children.Add(header);
            }
            mainGrid.Children.Add(pendingBillHeaderGrid);

            var pendingBillList = new CollectionView
            {
                SelectionMode = SelectionMode.Single
            };
            Grid.SetRow(pendingBillList, 5);
            pendingBillList.SetBinding(ItemsView.ItemsSourceProperty, new Binding("BillRefDetail", BindingMode.OneWay));
            var pendingBillTemplate = new PendingBillTemplate { root = this };
            var pendingBillDataTemplate = new DataTemplate(pendingBillTemplate.LoadDataTemplate);
            pendingBillTemplate.parentValues = new object[] { pendingBillDataTemplate, pendingBillList, mainGrid, rootGrid, this };
            pendingBillList.ItemTemplate = pendingBillDataTemplate;
            mainGrid.Children.Add(pendingBillList);
            rootGrid.Children.Add(mainGrid);

            PopUpBillAllocation = new ContentView
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.FromHex("#C0808080"),
                IsVisible = false
            };
            AbsoluteLayout.SetLayoutBounds(PopUpBillAllocation, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(PopUpBillAllocation, AbsoluteLayoutFlags.All);
            nameScope.RegisterName("PopUpBillAllocation", PopUpBillAllocation);

            var popUpFrameGrid = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(2),
                BackgroundColor = (Color)Application.Current.Resources["Accent"],
                RowSpacing = 0
            };

            var allocationGrid = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(2),
                BackgroundColor = Color.White,
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            allocationGrid.RowDefinitions.Add(new RowDefinition { Height = 40 });
            allocationGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            allocationGrid.RowDefinitions.Add(new RowDefinition { Height = 40 });

            var billRefHeaderGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            Grid.SetRow(billRefHeaderGrid, 0);
            Grid.SetColumn(billRefHeaderGrid, 0);
            billRefHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = 40 });
            foreach (double width in new double[] { 70, 70, 60, 70, 85 })
                billRefHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = width });

            string[] billRefHeaders = { "Date", "VoucherNo", "Pending Amount", "Adjusted Amount", "Balance" };
            for (int column = 0; column < billRefHeaders.Length; column++)
            {
                var header = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalTextAlignment = TextAlignment.Start,
                    Text = billRefHeaders[column],
                    TextColor = Color.MidnightBlue
                };
                Grid.SetColumn(header, column);
                billRefHeaderGrid.Children.Add(header);
            }
            allocationGrid.Children.Add(billRefHeaderGrid);

            BillRefList = new CollectionView
            {
                SelectionMode = SelectionMode.Single
            };
            nameScope.RegisterName("BillRefList", BillRefList);
            Grid.SetRow(BillRefList, 1);
            BillRefList.SetBinding(ItemsView.ItemsSourceProperty, new Binding("ReceiptDat.RefVoucherList", BindingMode.OneWay));
            BillRefList.ItemTemplate = CreateBillRefItemTemplate();
            allocationGrid.Children.Add(BillRefList);

            var okButton = new Button
            {
                Margin = new Thickness(3, 3, 3, 0),
                Text = "Ok"
            };
            Grid.SetRow(okButton, 2);
            okButton.Clicked += BillRef_Ok_Clicked;
            allocationGrid.Children.Add(okButton);

            popUpFrameGrid.Children.Add(allocationGrid);
            PopUpBillAllocation.Content = popUpFrameGrid;
            rootGrid.Children.Add(PopUpBillAllocation);

            Content = rootGrid;
        }

        public void DetailCount(object sender, EventArgs e)
        {
        }
    }
}
