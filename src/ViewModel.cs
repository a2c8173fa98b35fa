/*
 * Holds the chart's points and the current crosshair coordinates for the window. Properties use
 * OnPropertyChanged from ViewModelBase and raise it only when the stored value actually changes.
 * The constructor fills Data with a fixed list of eight points.
 */
using System.Collections.Generic;
using Telerik.Windows.Controls;

namespace WPF_Crosshairs
{
    public class ViewModel : ViewModelBase
    {
        List<ChartData> data;
        public ViewModel()
        {
            // Going through the property setter also raises a change notification for Data.
            this.Data = GetData();
        }
        public List<ChartData> Data
        {
            get { return data; }
            set
            {
                // Lists compare by reference, so assigning the same list instance again raises no
                // notification.
                if (data != value)
                {
                    data = value;
                    this.OnPropertyChanged("Data");
                }
            }
        }

        double x;
        public double X
        {
            get { return x; }
            set
            {
                // Uses plain double inequality; since NaN never equals itself, assigning NaN
                // raises a notification every time.
                if (x != value)
                {
                    x = value;
                    this.OnPropertyChanged("X");
                }
            }
        }

        double y;
        public double Y
        {
            get { return y; }
            set
            {
                if (y != value)
                {
                    y = value;
                    this.OnPropertyChanged("Y");
                }
            }
        }

        /// <summary>
        /// Eight points with Y values from 5 to 20; only Y is set.
        /// </summary>
        private List<ChartData> GetData()
        {
            List<ChartData> points = new List<ChartData>();

            points.Add(new ChartData { YValue = 10 });
            points.Add(new ChartData { YValue = 20 });
            points.Add(new ChartData { YValue = 11 });
            points.Add(new ChartData { YValue = 12 });
            points.Add(new ChartData { YValue = 5 });
            points.Add(new ChartData { YValue = 7 });
            points.Add(new ChartData { YValue = 11 });
            points.Add(new ChartData { YValue = 13 });
            return points;
        }
    }

    public class ChartData
    {
        /// <summary>
        /// Plain backing field with no change notification, so editing YValue later raises no
        /// event.
        /// </summary>
        private double yvalue;

        public double YValue
        {
            get { return yvalue; }
            set { yvalue = value; }
        }
    }
}
