using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Bramelor.UI.Grid;
using Xunit;

namespace Bramelor.Tests
{
    // The rows a grid's controller builds from its source, as they follow the source.
    public class ControllerTests
    {
        public class Zone
        {
            public string Name { get; set; }
            public List<Zone> Areas { get; set; }
        }

        [Fact]
        public void AnItemMovedInTheSourceMovesItsRowAndStaysCurrent()
        {
            ObservableCollection<Zone> zones = new ObservableCollection<Zone>
            {
                new Zone { Name = "Europe" }, new Zone { Name = "Asia" }, new Zone { Name = "Africa" }
            };
            ListController<Zone> controller = new ListController<Zone>();
            controller.DataSource = zones;
            controller.Build(string.Empty);
            controller.CurrentRowIndex = 0;

            zones.Move(0, 2);
            Assert.Equal(new[] { "Asia", "Africa", "Europe" }, controller.Rows.Select(r => ((Zone)r.RowValue).Name));
            Assert.Equal(2, controller.CurrentRowIndex);
            Assert.Equal(GridViewStyle.BackColorCurrent, controller.Rows[2].BackColor);
            Assert.Equal(GridViewStyle.BackColor, controller.Rows[0].BackColor);
        }

        [Fact]
        public void AnItemRemovedFromAnObservableSourceTakesItsRowAway()
        {
            ObservableCollection<Zone> zones = new ObservableCollection<Zone>
            {
                new Zone { Name = "Europe" }, new Zone { Name = "Asia" }, new Zone { Name = "Africa" }
            };
            ListController<Zone> controller = new ListController<Zone>();
            controller.DataSource = zones;
            controller.Build(string.Empty);

            zones.RemoveAt(1);
            Assert.Equal(new[] { "Europe", "Africa" }, controller.Rows.Select(r => ((Zone)r.RowValue).Name));
        }

        [Fact]
        public void AnExpandedItemRemovedFromTheSourceTakesItsChildRowsAlong()
        {
            BindingList<Zone> zones = new BindingList<Zone>
            {
                new Zone { Name = "Europe", Areas = new List<Zone> { new Zone { Name = "North" }, new Zone { Name = "South" } } },
                new Zone { Name = "Asia" }
            };
            ListController<Zone> controller = new ListController<Zone>();
            controller.DataSource = zones;
            controller.ChildProperty = "Areas";
            controller.Build(string.Empty);
            controller.Expand(0);
            controller.CurrentRowIndex = 3;

            zones.RemoveAt(0);
            Assert.Equal(new[] { "Asia" }, controller.Rows.Select(r => ((Zone)r.RowValue).Name));
            Assert.Equal(0, controller.CurrentRowIndex);
        }
    }
}
