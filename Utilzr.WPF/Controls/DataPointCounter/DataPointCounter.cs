using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Utilzr.WPF.Controls.DataPointCounter
{
    /// <summary>
    /// Lists data points (DataPointInfo) side by side, each as its total over its title; the
    /// totals follow the running counts.
    /// </summary>
    public class DataPointCounter : ItemsControl
    {
        public DataPointCounter()
        {
            // Items form one horizontal row, with no wrapping or scrolling.
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(panel);

            var item = new FrameworkElementFactory(typeof(StackPanel));
            // The 24-unit right margin spaces the items apart. The last item keeps it too.
            item.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 24, 0));
            // Paths are given as strings and must match DataPointInfo's members. A wrong path
            // shows nothing and throws nothing.
            item.SetValue(ToolTipService.ToolTipProperty, new Binding("Description.Translation"));
            var total = new FrameworkElementFactory(typeof(TextBlock));
            total.SetBinding(TextBlock.TextProperty, new Binding(nameof(DataPointInfo.TotalString)));
            total.SetValue(TextBlock.FontSizeProperty, 24.0);
            var title = new FrameworkElementFactory(typeof(TextBlock));
            title.SetBinding(TextBlock.TextProperty, new Binding("Title.Translation"));
            item.AppendChild(total);
            item.AppendChild(title);
            // ItemTemplate is set outright, so it applies to every item whatever its type.
            ItemTemplate = new DataTemplate(typeof(DataPointInfo)) { VisualTree = item };
        }
    }
}
