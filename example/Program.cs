// Does the host's part: draws the named shape type and prints the drawing.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Example
{
	class Program
	{
		static void Main(string[] args)
		{
			// DrawMethod returns the shape-type names this plug-in can draw, paired with one draw
			// callback that takes text parameters, numeric parameters and a list of ids.
			IDrawMethod plugin = new DrawMethod_BBT_Z_TM_D_N.DrawMethod_BBT_Z_TM_D_N();
			var (names, draw) = plugin.DrawMethod();
			// With no arguments, FirstOrDefault gives null, which matches no name, so the
			// supported names are printed and nothing is drawn.
			if (!names.Contains(args.FirstOrDefault()))
			{
				Console.WriteLine(string.Join(" ", names));
				return;
			}
			// Each later argument is split at '=' into name and value. An argument with no '='
			// makes p[1] throw IndexOutOfRangeException, and a repeated name makes ToDictionary
			// throw.
			var pairs = args.Skip(1).Select(arg => arg.Split('='));
			// Values that parse as numbers in the current culture go here, so a=30 gives d["a"] =
			// 30.0.
			var d = pairs.Where(p => double.TryParse(p[1], out _)).ToDictionary(p => p[0], p => double.Parse(p[1]));
			// Only names absent from d reach the text dictionary, so color=Red is passed as text.
			draw(pairs.Where(p => !d.ContainsKey(p[0])).ToDictionary(p => p[0], p => p[1]), d, new List<UInt64>());
			// Prints every object left in the shared static store. Joining XData prints each entry
			// as [key, value].
			foreach (var item in CCreateObject.Objects)
			{
				var points = item.Value.Points.Select(p => $"({p.X}, {p.Y}, {p.Z})");
				Console.WriteLine($"{item.Key} {item.Value.Color} {string.Join(" ", points)} {string.Join(" ", item.Value.XData)}");
			}
		}
	}
}
