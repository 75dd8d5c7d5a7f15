// Draws BBT_Z_TM_D_N through IDrawMethod, as the host does.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
	public class DrawMethodTests
	{
		IDrawMethod plugin = new DrawMethod_BBT_Z_TM_D_N.DrawMethod_BBT_Z_TM_D_N();
		// a = 30 and P = 45, so that skew and slope count
		Dictionary<string, double> d = "TML1=10 TML2=4 TMH=3 TMW1=2 TMW2=1 P=45 W=1 a=30 x=100 y=200 z=10 北偏角=90".Split(' ')
			.Select(p => p.Split('=')).ToDictionary(p => p[0], p => double.Parse(p[1]));

		[Fact]
		public void DrawsTheSolid()
		{
			// Objects is static and shared by all tests, so it is emptied first; otherwise
			// Assert.Single would also count objects from earlier draws.
			CCreateObject.Objects.Clear();
			var (names, draw) = plugin.DrawMethod();
			Assert.Contains("BBT_Z_TM_D_N", names);
			draw(new Dictionary<string, string> { ["color"] = "Red" }, d, new List<UInt64>());
			var solid = Assert.Single(CCreateObject.Objects.Values);
			// System.Drawing names a colour built by FromArgb(255, 0, 0) by its hex ARGB form, not
			// "Red".
			Assert.Equal("ffff0000", solid.Color.Name);
			Assert.Equal("Red 10", solid.XData["color"] + " " + solid.XData["TML1"]);
			// First vertex (-3, 3√3 - 8, -4), turned 90° to (8 - 3√3, -3, -4), moved
			Assert.Equal(108 - 3 * Math.Sqrt(3), solid.Points[0].X, 9);
			// Moving by x = 100 gives the X above, and z = 10 takes Z from -4 to 6. Both are
			// compared to 9 decimal places.
			Assert.Equal(6, solid.Points[0].Z, 9);
		}

		[Fact]
		public void DrawWithoutColorThrowsAndLeavesItUncoloured()
		{
			// With no "color" entry in the text dictionary, the draw callback throws
			// KeyNotFoundException.
			Assert.Throws<KeyNotFoundException>(() => plugin.DrawMethod().Item2(new Dictionary<string, string>(), d, new List<UInt64>()));
			// Objects created before the failing lookup stay in the store uncoloured, and their
			// default Color reports IsEmpty.
			Assert.Contains(CCreateObject.Objects.Values, o => o.Color.IsEmpty);
		}
	}
}
