/*
 * Builds the view used for each row of a license list: a white SwipeView that wraps a one-row,
 * two-column grid. The left label binds to LicenseString and the right label binds to
 * LocalMachineName of the row's bound item. A double tap on the grid calls
 * root.LicenseSelector_Tapped. A visual state group switches the row's background between white
 * when Normal and the "Yellow1" resource when Selected.
 */
namespace TorroVan.Views {
    using TelmeVel.GeneralClasses;
    using Xamarin.Forms;
    
    
    public partial class LoginPage : global::Xamarin.Forms.ContentPage {
        
        private sealed partial class da {
            
            /// <summary>
            /// Each call builds a new tree, so no row shares its views with another row. The
            /// labels' bindings resolve against the binding context that the row inherits from the
            /// SwipeView.
            /// </summary>
            internal object LoadDataTemplate() {
                global::Xamarin.Forms.Grid __rootgrid = new global::Xamarin.Forms.Grid();
                global::Xamarin.Forms.SwipeView __rootswipeview = new global::Xamarin.Forms.SwipeView();
                // Attaching a separate name scope to the SwipeView keeps any names registered
                // inside the row local to that row.
                global::Xamarin.Forms.Internals.NameScope nameScope = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(__rootswipeview, nameScope);
                __rootswipeview.BackgroundColor = global::Xamarin.Forms.Color.White;

                // The group and state names have to match the names the containing control sets.
                // If they do not match, neither setter is ever applied.
                global::Xamarin.Forms.VisualStateGroup visualstategroup = new global::Xamarin.Forms.VisualStateGroup() {
                    Name = "CommonStates"};
                global::Xamarin.Forms.VisualState visualstate = new global::Xamarin.Forms.VisualState() {
                    Name = "Normal"};
                global::Xamarin.Forms.Setter setter = new global::Xamarin.Forms.Setter() {
                    Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty};
                setter.Value = global::Xamarin.Forms.Color.White;
                visualstate.Setters.Add(setter);
                visualstategroup.States.Add(visualstate);

                global::Xamarin.Forms.VisualState visualstate1 = new global::Xamarin.Forms.VisualState() {
                    Name = "Selected"};
                global::Xamarin.Forms.Setter setter1 = new global::Xamarin.Forms.Setter() {
                    Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty};
                object staticResourceValue;
                // The page's own resources are checked first. Application resources are consulted
                // only when the page has no "Yellow1" entry and an Application instance exists.
                if (!root.Resources.TryGetValue("Yellow1", out staticResourceValue) && Application.Current != null)
                    Application.Current.Resources.TryGetValue("Yellow1", out staticResourceValue);
                setter1.Value = staticResourceValue;
                visualstate1.Setters.Add(setter1);
                visualstategroup.States.Add(visualstate1);
                // The states go on the SwipeView rather than the grid because the SwipeView is the
                // element whose BackgroundColor is set.
                VisualStateManager.GetVisualStateGroups(__rootswipeview).Add(visualstategroup);

                __rootgrid.Margin = new global::Xamarin.Forms.Thickness(0, 0, 0, 0);
                __rootgrid.Padding = new global::Xamarin.Forms.Thickness(0, 0, 0, 0);
                __rootgrid.RowSpacing = 0;
                // The single row is fixed at 40 units high.
                global::Xamarin.Forms.RowDefinition rowdefinition = new global::Xamarin.Forms.RowDefinition() {
                    Height = new global::Xamarin.Forms.GridLength(40, global::Xamarin.Forms.GridUnitType.Absolute)};
                __rootgrid.RowDefinitions.Add(rowdefinition);
                // The first column is fixed at 140 units and the second column takes whatever
                // width remains. For example, a 400-wide row gives the second column 260.
                global::Xamarin.Forms.ColumnDefinition columndefinition = new global::Xamarin.Forms.ColumnDefinition() {
                    Width = new global::Xamarin.Forms.GridLength(140, global::Xamarin.Forms.GridUnitType.Absolute)};
                __rootgrid.ColumnDefinitions.Add(columndefinition);
                global::Xamarin.Forms.ColumnDefinition columndefinition1 = new global::Xamarin.Forms.ColumnDefinition() {
                    Width = new global::Xamarin.Forms.GridLength(1, global::Xamarin.Forms.GridUnitType.Star)};
                __rootgrid.ColumnDefinitions.Add(columndefinition1);

                global::Xamarin.Forms.TapGestureRecognizer tapgesturerecognizer = new global::Xamarin.Forms.TapGestureRecognizer();
                // The handler runs only on a double tap, so a single tap leaves it alone. The
                // sender is the grid, whose BindingContext is the row's item.
                tapgesturerecognizer.NumberOfTapsRequired = 2;
                tapgesturerecognizer.Tapped += new global::System.EventHandler(root.LicenseSelector_Tapped);
                __rootgrid.GestureRecognizers.Add(tapgesturerecognizer);

                global::Xamarin.Forms.Label label = new global::Xamarin.Forms.Label();
                label.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                label.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 0));
                label.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(3, 3, 3, 3));
                label.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, global::Xamarin.Forms.TextAlignment.Start);
                // Using nameof keeps the binding path in step if the property is renamed. OneWay
                // mode copies values from the item to the label only.
                label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new Binding(nameof(ClientAccessLicenseInfo.LicenseString), BindingMode.OneWay));
                label.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.MidnightBlue);
                label.FontSize = 12;
                __rootgrid.Children.Add(label);

                global::Xamarin.Forms.Label label1 = new global::Xamarin.Forms.Label();
                label1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                label1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 0));
                label1.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(3, 3, 3, 3));
                label1.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, global::Xamarin.Forms.TextAlignment.Start);
                // The second label sits in column 1, the star-sized column that fills the
                // remaining width.
                label1.SetBinding(global::Xamarin.Forms.Label.TextProperty, new Binding(nameof(ClientAccessLicenseInfo.LocalMachineName), BindingMode.OneWay));
                label1.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.MidnightBlue);
                label1.FontSize = 12;
                __rootgrid.Children.Add(label1);

                // The grid becomes the SwipeView's content, and the SwipeView is returned as the
                // root of the row.
                __rootswipeview.Content = __rootgrid;
                return __rootswipeview;
            }
        }
    }
}
