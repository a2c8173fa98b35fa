/*
 * Checks ViewModel's starting sample Data and that X and Y raise PropertyChanged once per real
 * change, not on repeated equal values.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WPF_Crosshairs.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void NewViewModelHoldsTheEightSampleValuesInOrder()
        {
            // Sequence equality is ordered, so any reordering, extra point or missing point fails.
            Assert.Equal(new double[] { 10, 20, 11, 12, 5, 7, 11, 13 }, new ViewModel().Data.Select(point => point.YValue));
        }

        [Fact]
        public void SettingXAndYNotifiesOnlyWhenTheValueChanges()
        {
            var viewModel = new ViewModel();
            var raised = new List<string>();
            viewModel.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            viewModel.X = 2.5;
            viewModel.Y = 14;
            viewModel.X = 2.5;
            viewModel.Y = 14;

            // The second pair of assignments repeats the same values, so only one X then one Y
            // notification is expected.
            Assert.Equal(new[] { "X", "Y" }, raised);
            Assert.Equal(2.5, viewModel.X);
            Assert.Equal(14, viewModel.Y);
        }
    }
}
