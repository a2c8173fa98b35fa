/*
 * Turns two chart annotations into crosshairs that follow the mouse over a Telerik RadChart's plot
 * area. Once the chart has been laid out, the window finds the plot-area ClipPanel and attaches
 * enter, move and leave handlers to it. Entering shows annotations 0 and 1, and leaving collapses
 * them again. Moving converts the pointer's pixel position into axis data values and stores them
 * in the ViewModel's X and Y properties.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

//Class implementing sample for crosshair functionality
namespace WPF_Crosshairs
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // The plot-area panel is found by searching the chart's visual tree, so the search
            // waits until layout has run and that tree exists.
            this.RadChart1.LayoutUpdated += new System.EventHandler(RadChart1_LayoutUpdated);
        }

        #region Event handlers

        private void RadChart1_LayoutUpdated(object sender, System.EventArgs e)
        {
            // LayoutUpdated fires on every layout pass, so the handler removes itself first and
            // the mouse handlers are attached only once; a new delegate for the same method and
            // target compares equal, so removal works.
            this.RadChart1.LayoutUpdated -= new System.EventHandler(this.RadChart1_LayoutUpdated);
            // Takes the first ClipPanel under the chart area; the three subscriptions below assume
            // one was found.
            var plotAreaPanel = RadChart1.DefaultView.ChartArea.ChildrenOfType<Telerik.Windows.Controls.Charting.ClipPanel>().FirstOrDefault();
            plotAreaPanel.MouseEnter += new MouseEventHandler(plotAreaPanel_MouseEnter);
            plotAreaPanel.MouseMove += new MouseEventHandler(PlotArea_MouseMove);
            plotAreaPanel.MouseLeave += new MouseEventHandler(plotAreaPanel_MouseLeave);
        }

        /// <summary>
        /// Make cross-hairs visible when mouse enters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plotAreaPanel_MouseEnter(object sender, MouseEventArgs e)
        {
            // Indexes 0 and 1 require the chart area to hold at least two annotations, used here
            // as the two crosshair lines.
            RadChart1.DefaultView.ChartArea.Annotations[0].Visibility = System.Windows.Visibility.Visible;
            RadChart1.DefaultView.ChartArea.Annotations[1].Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Handle mouse going over chart area and update X and Y values of crosshairs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlotArea_MouseMove(object sender, MouseEventArgs e)
        {
            Telerik.Windows.Controls.Charting.ClipPanel panel = sender as Telerik.Windows.Controls.Charting.ClipPanel;
            // The position is taken relative to the plot panel, so its origin is the plot area's
            // top-left corner, the frame the axis conversions below expect.
            Point mousePosition = e.GetPosition(panel);

            double x = this.RadChart1.DefaultView.ChartArea.AxisX.ConvertPhysicalUnitsToData(mousePosition.X);
            double y = this.RadChart1.DefaultView.ChartArea.AxisY.ConvertPhysicalUnitsToData(mousePosition.Y);

            (this.DataContext as ViewModel).X = x;
            (this.DataContext as ViewModel).Y = y;
        }

        /// <summary>
        /// Make cross-hairs invisible when mouse leaves
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plotAreaPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            RadChart1.DefaultView.ChartArea.Annotations[0].Visibility = System.Windows.Visibility.Collapsed;
            RadChart1.DefaultView.ChartArea.Annotations[1].Visibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
    }
}
