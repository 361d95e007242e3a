/*
 * Builds the visual for one pending-bill row: a white SwipeView whose "Selected" visual state
 * switches its background to the "Yellow1" resource, holding a grid of five fixed-width labels.
 * Each label is bound one-way to a property of the row's bound item. FindResource resolves the
 * colour by searching the parentValues array and then the current application's resources.
 */
#nullable disable
using System.Collections.Generic;
using Xamarin.Forms;

namespace TorroVan.Views
{
  public partial class CollectionEntryPage : ContentPage
  {
    private sealed partial class PendingBillTemplate
    {
      internal object LoadDataTemplate()
      {
        SwipeView content = new SwipeView();
        content.BackgroundColor = Color.White;

        VisualStateGroup visualStateGroup = new VisualStateGroup();
        visualStateGroup.Name = "CommonStates";

        VisualState normalState = new VisualState();
        normalState.Name = "Normal";
        normalState.Setters.Add(new Setter
        {
          Property = VisualElement.BackgroundColorProperty,
          Value = Color.White
        });
        visualStateGroup.States.Add(normalState);

        VisualState selectedState = new VisualState();
        selectedState.Name = "Selected";
        // The colour is looked up once, while the template loads, so a missing "Yellow1" key
        // throws KeyNotFoundException at that point.
        selectedState.Setters.Add(new Setter
        {
          Property = VisualElement.BackgroundColorProperty,
          Value = this.FindResource("Yellow1")
        });
        visualStateGroup.States.Add(selectedState);

        VisualStateManager.GetVisualStateGroups(content).Add(visualStateGroup);

        Grid grid = new Grid();
        grid.Margin = new Thickness(0.0);
        grid.Padding = new Thickness(0.0);
        grid.RowSpacing = 0.0;
        grid.ColumnSpacing = 0.0;
        // The widths are fixed at 75+60+70+70+70 = 345 units, so the columns keep that size
        // whatever the row's width is.
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(75.0) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60.0) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70.0) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70.0) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70.0) });

        // The column index, the alignment and the binding path stay matched per call; the three
        // amount columns are end-aligned.
        AddLabel(grid, 0, TextAlignment.Start, "TrnDate");
        AddLabel(grid, 1, TextAlignment.Start, "VchNo");
        AddLabel(grid, 2, TextAlignment.End, "VchAmount");
        AddLabel(grid, 3, TextAlignment.End, "PendingAmount");
        AddLabel(grid, 4, TextAlignment.End, "Balance");

        content.Content = grid;
        return content;
      }

      private static void AddLabel(Grid grid, int column, TextAlignment alignment, string path)
      {
        Label label = new Label();
        Grid.SetColumn(label, column);
        label.Margin = new Thickness(0.0);
        label.HorizontalTextAlignment = alignment;
        // The path is resolved against each row's BindingContext, and OneWay means label text
        // never writes back to the item.
        label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
        label.TextColor = Color.MidnightBlue;
        grid.Children.Add(label);
      }

      /// <summary>
      /// Entries are checked in array order, and the first VisualElement or Application holding the
      /// key wins; entries of other types are skipped.
      /// </summary>
      private object FindResource(string key)
      {
        object value;
        if (this.parentValues != null)
        {
          foreach (object parent in this.parentValues)
          {
            if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out value))
              return value;
            if (parent is Application application && application.Resources != null && application.Resources.TryGetValue(key, out value))
              return value;
          }
        }
        // This is the fallback after parentValues is null or has no match.
        if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
          return value;
        throw new KeyNotFoundException("StaticResource not found for key " + key);
      }
    }

    private sealed partial class PendingBillTemplate
    {
      internal object[] parentValues;
      internal CollectionEntryPage root;
    }
  }
}
