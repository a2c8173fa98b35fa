// Stand-in for the chart library that src/ uses, which no registry here serves: only the types and
// members that src/ calls, drawn with plain WPF (one line series, no themes, axis labels or legend).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Telerik.Windows.Controls.Charting;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Charting")]

namespace Telerik.Windows.Controls
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class ChildrenOfTypeExtensions
    {
        /// <summary>
        /// All elements of type T in the visual tree below the element, depth first.
        /// </summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                if (child is T match)
                    yield return match;
                foreach (T descendant in child.ChildrenOfType<T>())
                    yield return descendant;
            }
        }
    }

    /// <summary>
    /// Shows its DefaultView, and plots its ItemsSource there before each layout.
    /// </summary>
    public class RadChart : Decorator
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource",
            typeof(IEnumerable), typeof(RadChart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public List<SeriesMapping> SeriesMappings { get; } = new List<SeriesMapping>();

        public ChartDefaultView DefaultView
        {
            get { return (ChartDefaultView)Child; }
            set { Child = value; }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            if (ItemsSource != null && DefaultView?.ChartArea != null)
                DefaultView.ChartArea.Plot(ItemsSource, SeriesMappings[0].ItemMapping.FieldName);
            return base.MeasureOverride(constraint);
        }
    }

    [ContentProperty("ItemMapping")]
    public class SeriesMapping
    {
        public LineSeriesDefinition SeriesDefinition { get; set; }
        public ItemMapping ItemMapping { get; set; }
    }

    public class LineSeriesDefinition
    {
    }

    public class ItemMapping
    {
        public string DataPointMember { get; set; }

        /// <summary>
        /// The name of the item property that holds each point's value.
        /// </summary>
        public string FieldName { get; set; }
    }

    /// <summary>
    /// Shows its ChartArea; the legend is kept but not drawn.
    /// </summary>
    public class ChartDefaultView : Decorator
    {
        public ChartArea ChartArea
        {
            get { return (ChartArea)Child; }
            set { Child = value; }
        }

        public ChartLegend ChartLegend { get; set; }
    }

    public class ChartLegend : FrameworkElement
    {
    }

    /// <summary>
    /// The plot area: a ClipPanel that draws the series and holds the annotations as its children.
    /// </summary>
    public class ChartArea : Decorator
    {
        readonly ClipPanel panel;

        public ChartArea()
        {
            panel = new ClipPanel(this);
            Child = panel;
            AxisX = new Axis(panel, false);
            AxisY = new Axis(panel, true);
        }

        public string LegendName { get; set; }

        public UIElementCollection Annotations => panel.Children;

        public Axis AxisX { get; }

        public Axis AxisY { get; }

        internal double[] Values { get; private set; } = new double[0];

        /// <summary>
        /// Reads each item's fieldName property as a value, with its position in the list as X,
        /// and sets the axes to span them.
        /// </summary>
        internal void Plot(IEnumerable items, string fieldName)
        {
            Values = items.Cast<object>()
                .Select(item => Convert.ToDouble(item.GetType().GetProperty(fieldName).GetValue(item)))
                .ToArray();
            AxisX.Minimum = 0;
            AxisX.Maximum = Values.Length - 1;
            AxisY.Minimum = Values.Min();
            AxisY.Maximum = Values.Max();
            panel.InvalidateVisual();
            foreach (UIElement annotation in Annotations)
                annotation.InvalidateVisual();
        }

        internal Point PointAt(int index)
        {
            return new Point(AxisX.ConvertDataToPhysical(index), AxisY.ConvertDataToPhysical(Values[index]));
        }
    }

    /// <summary>
    /// Converts between pixels on the plot area and data units over the range that the series sets.
    /// </summary>
    public class Axis
    {
        readonly FrameworkElement panel;
        readonly bool vertical;

        internal Axis(FrameworkElement panel, bool vertical)
        {
            this.panel = panel;
            this.vertical = vertical;
        }

        internal double Minimum { get; set; }

        internal double Maximum { get; set; }

        double Length => vertical ? panel.ActualHeight : panel.ActualWidth;

        /// <summary>
        /// Pixels from the panel's left edge, or from its top edge on the vertical axis, where the
        /// largest value is.
        /// </summary>
        public double ConvertPhysicalUnitsToData(double value)
        {
            double share = vertical ? 1 - value / Length : value / Length;
            return Minimum + share * (Maximum - Minimum);
        }

        internal double ConvertDataToPhysical(double value)
        {
            double share = (value - Minimum) / (Maximum - Minimum);
            return (vertical ? 1 - share : share) * Length;
        }
    }

    /// <summary>
    /// A guide line across the plot area: upright at XIntercept, or level at YIntercept, in data units.
    /// </summary>
    public class CustomGridLine : FrameworkElement
    {
        public static readonly DependencyProperty XInterceptProperty = DependencyProperty.Register("XIntercept",
            typeof(double), typeof(CustomGridLine), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty YInterceptProperty = DependencyProperty.Register("YIntercept",
            typeof(double), typeof(CustomGridLine), new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        public double XIntercept
        {
            get { return (double)GetValue(XInterceptProperty); }
            set { SetValue(XInterceptProperty, value); }
        }

        public double YIntercept
        {
            get { return (double)GetValue(YInterceptProperty); }
            set { SetValue(YInterceptProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            ChartArea area = ((ClipPanel)VisualParent).Area;
            Pen pen = new Pen(Brushes.Gray, 1);
            if (!double.IsNaN(XIntercept))
            {
                double x = area.AxisX.ConvertDataToPhysical(XIntercept);
                drawingContext.DrawLine(pen, new Point(x, 0), new Point(x, RenderSize.Height));
            }
            if (!double.IsNaN(YIntercept))
            {
                double y = area.AxisY.ConvertDataToPhysical(YIntercept);
                drawingContext.DrawLine(pen, new Point(0, y), new Point(RenderSize.Width, y));
            }
        }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    /// <summary>
    /// The panel over the plot area: its background takes the mouse over the whole area, it draws the
    /// series as a line, and its children, the annotations, are stretched over it.
    /// </summary>
    public class ClipPanel : Grid
    {
        internal ClipPanel(ChartArea area)
        {
            Area = area;
            Background = Brushes.Transparent;
            ClipToBounds = true;
        }

        internal ChartArea Area { get; }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            Pen pen = new Pen(Brushes.SteelBlue, 2);
            for (int i = 1; i < Area.Values.Length; i++)
                drawingContext.DrawLine(pen, Area.PointAt(i - 1), Area.PointAt(i));
        }
    }
}
