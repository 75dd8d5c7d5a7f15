/*
 * Returns a routine named "BBT_Z_TM_D_N" that builds two closed rectangles in planes parallel to
 * YZ, lofts a solid between them, deletes both outlines, rotates the solid by the "北偏角" value,
 * moves it from the origin to (x, y, z), then stores every input as extended data and colours it.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_BBT_Z_TM_D_N
{
	public class DrawMethod_BBT_Z_TM_D_N : IDrawMethod
    {
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<UInt64>>) DrawMethod()
        {
            return (new string[]{
				"BBT_Z_TM_D_N"},(s, d, tempIds) =>
			{
				double TML1 = d["TML1"];
				double TML2 = d["TML2"];
				double TMH = d["TMH"];
				double TMW1 = d["TMW1"];
				double TMW2 = d["TMW2"];
				double TanP = Math.Tan(d["P"] * Math.PI / 180);
				double W = d["W"];
				// The angle a is given in degrees; at a = 90 the sine is 1 and both deltas are 0,
				// so the rectangles are unskewed.
				double a1 = d["a"] * Math.PI / 180;

				double z1 = 5;
				double TMW = TMW1 + TMW2;
				double xl = TML1 / Math.Sin(a1);
				double xl1 = TML2 / Math.Sin(a1);
				double TMZ1 = z1 - (TMW - W) / Math.Sin(a1) * TanP;
				// This equals TMZ1 plus TMW2 / sin(a1) * TanP, so the inner rectangle sits higher
				// by the slope over TMW2.
				double TMZ2 = z1 - (TMW - W) / Math.Sin(a1) * TanP + TMW2 / Math.Sin(a1) * TanP;
				double delta = TMW * Math.Tan(Math.Abs(a1 - Math.PI / 2));
				double delta1 = TMW2 * Math.Tan(Math.Abs(a1 - Math.PI / 2));

				double x = d["x"];
				double y = d["y"];
				double z = d["z"];
				double northAngle = d["北偏角"];

				// The outer profile lies in the plane x = -TMW and is TMH tall and xl long.
				Point[] points0 = new Point[] {
					new Point(-TMW,-xl1+ delta,TMZ1-z1),
					new Point(-TMW,-xl1+ delta,TMZ1-z1- TMH),
							new Point(-TMW,-xl1+ delta+ xl,TMZ1-z1- TMH),
							new Point(-TMW,-xl1+ delta+ xl,TMZ1-z1) };
				// The inner profile lies at x = -TMW1 and is shifted along y by -delta1.
				Point[] points1 = new Point[] {
					new Point(-TMW1,-xl1+ delta- delta1,TMZ2-z1),
					new Point(-TMW1,-xl1+ delta- delta1,TMZ2-z1- TMH),
							new Point(-TMW1,-xl1+ delta- delta1+ xl,TMZ2-z1- TMH),
							new Point(-TMW1,-xl1+ delta- delta1+ xl,TMZ2-z1)};
				UInt64 pl = CCreateObject.CreatePline(ref points0[0], points0.Length, true);
				UInt64 pl1 = CCreateObject.CreatePline(ref points1[0], points1.Length, true);

				UInt64[] outlines = new UInt64[] { pl, pl1 };
				UInt64 solid = CCreateObject.LoftSolid(ref outlines[0], outlines.Length);
				// The outlines are deleted only after the loft has consumed them.
				CCreateObject.ObjectDelete(pl);
				CCreateObject.ObjectDelete(pl1);
				CCreateObject.ObjectTransform_Z(solid, northAngle);
				// The profiles are built around the origin, so the solid is moved from the origin
				// to the insertion point.
				CCreateObject.ObjectMove(solid, new Point(), new Point(x, y, z));
				foreach (var item in s)
				{
					Tools.AddXData(solid, item.Key, item.Value);
				}
				foreach (var item in d)
				{
					Tools.AddXData(solid, item.Key, item.Value.ToString());
				}
				// Indexing s["color"] throws if the key is absent; the converter reads the colour
				// from that string.
				var color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
				Tools.SetObjectColor(solid, color.R, color.G, color.B);
			});
		}
	}

}
