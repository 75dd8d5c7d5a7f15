// In-memory stand-in for the CAD program's plug-in API.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Mrx.Plugin
{
	public struct Point
	{
		public double X, Y, Z;

		public Point(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	public class CadObject
	{
		public Point[] Points;
		public Dictionary<string, string> XData = new Dictionary<string, string>();
		public Color Color;
	}

	public static class CCreateObject
	{
		public static Dictionary<UInt64, CadObject> Objects = new Dictionary<UInt64, CadObject>();
		static UInt64 lastId;

		// Reads count values from first on, as a native API does
		static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
		{
			fixed (T* p = &first)
			{
				T* q = p;
				return Enumerable.Range(0, count).Select(i => q[i]).ToArray();
			}
		}

		public static UInt64 CreatePline(ref Point first, int count, bool closed)
		{
			Objects[++lastId] = new CadObject { Points = Read(ref first, count) };
			return lastId;
		}

		public static UInt64 LoftSolid(ref UInt64 first, int count)
		{
			var points = Read(ref first, count).SelectMany(id => Objects[id].Points).ToArray();
			return CreatePline(ref points[0], points.Length, true);
		}

		public static void ObjectDelete(UInt64 id)
		{
			Objects.Remove(id);
		}

		public static void ObjectTransform_Z(UInt64 id, double angle)
		{
			double r = angle * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			Objects[id].Points = Objects[id].Points.Select(p => new Point(p.X * c - p.Y * s, p.X * s + p.Y * c, p.Z)).ToArray();
		}

		public static void ObjectMove(UInt64 id, Point from, Point to)
		{
			Objects[id].Points = Objects[id].Points.Select(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z)).ToArray();
		}
	}

	public static class Tools
	{
		public static void AddXData(UInt64 id, string name, string value)
		{
			CCreateObject.Objects[id].XData[name] = value;
		}

		public static void SetObjectColor(UInt64 id, int r, int g, int b)
		{
			CCreateObject.Objects[id].Color = Color.FromArgb(r, g, b);
		}
	}
}
