/*
 * Builds, in code, the list cell that shows one app on the main page. CreateAppItemCell lays out a
 * seven-column, four-row Grid of stacked layers: a selection frame, a background, the icon, the
 * name, lock and unlock symbols, a transparent lock button and a disabled overlay. Each layer is
 * bound by property path to the cell's binding context, so the cell holds no app data itself.
 * Converters for those bindings come from GetConverter, which searches the page's resources before
 * the application's, so a key on the page takes precedence over the same key in the application.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading;
using Lock_It.UIComponents;

namespace Lock_It.Pages
{
    /*
     * This is the main page of the application. It's responsible for showing/managing the list of apps.
     */

    public partial class Main : ContentPage
    {
        public Main()
        {
            // Loads the XAML half of this partial class. Any page resources it declares become
            // visible to GetConverter only after this call.
            InitializeComponent ();
        }

        // Looks a converter up in the page resources first, then in the application resources.
        private IValueConverter GetConverter(string key)
        {
            object value = null;
            // A key found on the page wins even if its value is not an IValueConverter. The cast
            // then yields null, and the application resources are not consulted.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            // If there is no current application or it has no resources, value keeps the null left
            // by the failed page lookup. The method then returns null, and the binding is made
            // without a converter.
            Application.Current?.Resources?.TryGetValue(key, out value);
            return value as IValueConverter;
        }

        // Builds the cell that shows one app in the list.
        private ViewCell CreateAppItemCell()
        {
            var grid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };

            // Rows are 10 of top padding, the icon row sized by ListIconSizeGL, 10 of bottom
            // padding, and a 5-unit gap that no child covers. For a ListIconSizeGL of 48, the
            // framed part is 10+48+10 = 68 tall and the whole grid is 73.
            grid.RowDefinitions.Add(new RowDefinition { Height = 10 });
            var iconRow = new RowDefinition();
            iconRow.SetBinding(RowDefinition.HeightProperty, "ListIconSizeGL");
            grid.RowDefinitions.Add(iconRow);
            grid.RowDefinitions.Add(new RowDefinition { Height = 10 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 5 });

            // Columns, indexed 0 to 6, are padding, icon (ListIconSizeGL), padding, the name
            // column taking all remaining width, padding, lock symbol (ListIconSizeGL2) and
            // padding. The name column narrows as either icon size grows.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 10 });
            var iconColumn = new ColumnDefinition();
            iconColumn.SetBinding(ColumnDefinition.WidthProperty, "ListIconSizeGL");
            grid.ColumnDefinitions.Add(iconColumn);
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 10 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 10 });
            var lockColumn = new ColumnDefinition();
            lockColumn.SetBinding(ColumnDefinition.WidthProperty, "ListIconSizeGL2");
            grid.ColumnDefinitions.Add(lockColumn);
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 10 });

            // Selection frame
            var selectionBox = new BoxView
            {
                CornerRadius = 10,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(selectionBox, 0);
            Grid.SetColumn(selectionBox, 0);
            // A column span of 7 and a row span of 3 cover every column and rows 0 to 2, so the
            // frame stops above the 5-unit gap row.
            Grid.SetColumnSpan(selectionBox, 7);
            Grid.SetRowSpan(selectionBox, 3);
            // The frame's color comes from IsSelected, passed through the converter stored under
            // IsSelectedColor.
            selectionBox.SetBinding(VisualElement.BackgroundColorProperty, "IsSelected", converter: GetConverter("IsSelectedColor"));
            grid.Children.Add(selectionBox);

            // Item background
            var backgroundBox = new BoxView
            {
                CornerRadius = 8,
                Margin = new Thickness(2),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // This box is added after the frame and inset by 2 on each side. It therefore covers
            // the frame except for a 2-unit rim, and that rim is where the selection color shows.
            // Its corner radius of 8 is smaller than the frame's 10 to match the inset.
            Grid.SetRow(backgroundBox, 0);
            Grid.SetColumn(backgroundBox, 0);
            Grid.SetColumnSpan(backgroundBox, 7);
            Grid.SetRowSpan(backgroundBox, 3);
            backgroundBox.SetBinding(VisualElement.BackgroundColorProperty, "ColorPrimaryLight");
            grid.Children.Add(backgroundBox);

            // App icon
            var icon = new Image();
            Grid.SetColumn(icon, 1);
            Grid.SetRow(icon, 1);
            icon.SetBinding(Image.SourceProperty, "IconSource");
            // ListIconSizeGL is a GridLength, which the row and column take directly. Its Value
            // path gives the double that the size requests need.
            icon.SetBinding(VisualElement.HeightRequestProperty, "ListIconSizeGL.Value");
            icon.SetBinding(VisualElement.WidthRequestProperty, "ListIconSizeGL.Value");
            grid.Children.Add(icon);

            // App name
            var nameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(nameLabel, 3);
            Grid.SetRow(nameLabel, 1);
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.SetBinding(Label.TextColorProperty, "ColorTextLight");
            grid.Children.Add(nameLabel);

            // Locked symbol
            var lockImage = new SvgImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(lockImage, 5);
            Grid.SetRow(lockImage, 1);
            lockImage.SetBinding(SvgImage.SvgAssemblyProperty, "SVGAssembly");
            lockImage.SetBinding(SvgImage.SvgPathProperty, "SVG_Lock_EF9A33");
            lockImage.SetBinding(VisualElement.HeightRequestProperty, "ListIconSizeGL2.Value");
            lockImage.SetBinding(VisualElement.WidthRequestProperty, "ListIconSizeGL2.Value");
            // The lock and unlock symbols share column 5, row 1. Blacklist sets this symbol's
            // visibility directly, while the unlock symbol reads it through the InvertBool
            // converter.
            lockImage.SetBinding(VisualElement.IsVisibleProperty, "Blacklist");
            lockImage.SetBinding(VisualElement.IsEnabledProperty, "Blacklist");
            // Both symbols take their opacity from CanLock through the converter stored under
            // CanLockOpacity.
            lockImage.SetBinding(VisualElement.OpacityProperty, "CanLock", converter: GetConverter("CanLockOpacity"));
            grid.Children.Add(lockImage);

            // Unlocked symbol
            var unlockImage = new SvgImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(unlockImage, 5);
            Grid.SetRow(unlockImage, 1);
            unlockImage.SetBinding(SvgImage.SvgAssemblyProperty, "SVGAssembly");
            unlockImage.SetBinding(SvgImage.SvgPathProperty, "SVG_Unlock_FFFFFF");
            unlockImage.SetBinding(VisualElement.HeightRequestProperty, "ListIconSizeGL2.Value");
            unlockImage.SetBinding(VisualElement.WidthRequestProperty, "ListIconSizeGL2.Value");
            unlockImage.SetBinding(VisualElement.IsVisibleProperty, "Blacklist", converter: GetConverter("InvertBool"));
            unlockImage.SetBinding(VisualElement.IsEnabledProperty, "Blacklist", converter: GetConverter("InvertBool"));
            unlockImage.SetBinding(VisualElement.OpacityProperty, "CanLock", converter: GetConverter("CanLockOpacity"));
            grid.Children.Add(unlockImage);

            // Lock button over the symbols
            var lockButton = new Button
            {
                BackgroundColor = Color.Transparent,
                BorderColor = Color.Transparent
            };
            // The button is added after both symbols, so it lies on top of them in the same cell.
            // Taps there reach the LockItem command, while the symbol below stays visible through
            // the transparent button.
            Grid.SetColumn(lockButton, 5);
            Grid.SetRow(lockButton, 1);
            lockButton.SetBinding(Button.CommandProperty, "LockItem");
            grid.Children.Add(lockButton);

            // Overlay for items that can't be selected
            var disabledOverlay = new BoxView
            {
                CornerRadius = 10,
                Opacity = 0.6
            };
            // The overlay is added last, so it is drawn over every other child in rows 0 to 2,
            // including the lock button. It dims the whole item with the background color at 0.6
            // opacity.
            Grid.SetRow(disabledOverlay, 0);
            Grid.SetColumn(disabledOverlay, 0);
            Grid.SetColumnSpan(disabledOverlay, 7);
            Grid.SetRowSpan(disabledOverlay, 3);
            disabledOverlay.SetBinding(VisualElement.BackgroundColorProperty, "ColorPrimaryLight");
            // The overlay is shown and enabled according to CanSelect, passed through the
            // converter stored under InvertBool.
            disabledOverlay.SetBinding(VisualElement.IsEnabledProperty, "CanSelect", converter: GetConverter("InvertBool"));
            disabledOverlay.SetBinding(VisualElement.IsVisibleProperty, "CanSelect", converter: GetConverter("InvertBool"));
            grid.Children.Add(disabledOverlay);

            // Each call builds a fresh grid and cell, so no view is shared between cells.
            return new ViewCell { View = grid };
        }
    }
}
