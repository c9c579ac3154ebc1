// Stand-in for the CAD host's .NET API, namespace Autodesk.AutoCAD.GraphicsInterface. There is no
// display: the geometry of a draw records what is drawn (entities, polygons, text).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class Drawable : RXObject
    {
        public void ViewportDraw(ViewportDraw vd) => SubViewportDraw(vd);

        protected virtual void SubViewportDraw(ViewportDraw vd) { }
    }

    public abstract class Glyph : Drawable
    {
        public abstract void SetLocation(Point3d point);
    }

    public class Geometry
    {
        public List<Drawable> Drawn { get; } = new List<Drawable>();
        public List<Point3d[]> Polygons { get; } = new List<Point3d[]>();
        public List<string> Texts { get; } = new List<string>();

        public bool Draw(Drawable value)
        {
            Drawn.Add(value);
            return true;
        }

        public bool Polygon(Point3dCollection points)
        {
            Polygons.Add(points.Cast<Point3d>().ToArray());
            return true;
        }

        public bool Text(Point3d position, Vector3d normal, Vector3d direction, double height, double width, double oblique, string message)
        {
            Texts.Add(message);
            return true;
        }
    }

    public class WorldDraw
    {
        public Geometry Geometry { get; } = new Geometry();
    }

    public class ViewportDraw
    {
        public Geometry Geometry { get; } = new Geometry();
        public Viewport Viewport { get; } = new Viewport();
    }

    /// <summary>
    /// A viewport whose eye and world coordinates are one system.
    /// </summary>
    public class Viewport
    {
        public Matrix3d EyeToWorldTransform => Matrix3d.Identity;
        public Matrix3d WorldToEyeTransform => Matrix3d.Identity;

        public Point2d GetNumPixelsInUnitSquare(Point3d point) => new Point2d(1, 1);
    }
}
