// Stand-in for the CAD host's .NET API, namespace Autodesk.AutoCAD.DatabaseServices: entities.
// Not a CAD kernel: each entity keeps a hull of points of its shape, which transforms move and
// whose bounding box is the entity's extents. Only what the plug-in calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Intersect
    {
        OnBothOperands = 0
    }

    public abstract class Entity : DBObject
    {
        internal List<Point3d> Hull = new List<Point3d>();

        public Extents3d GeometricExtents => Extents3d.Of(Outline());

        /// <summary>
        /// The points whose bounding box is the entity's extents.
        /// </summary>
        internal virtual IEnumerable<Point3d> Outline() => Hull;

        public Matrix3d Ecs => Matrix3d.Identity;

        public virtual void TransformBy(Matrix3d transform)
        {
            Hull = Hull.Select(p => p.TransformBy(transform)).ToList();
        }

        public Entity GetTransformedCopy(Matrix3d transform)
        {
            Entity copy = (Entity)Clone();
            copy.TransformBy(transform);
            return copy;
        }

        public override object Clone()
        {
            Entity copy = (Entity)base.Clone();
            copy.Hull = new List<Point3d>(Hull);
            return copy;
        }

        /// <summary>
        /// There are no layers, colours or linetypes here, so there is nothing to apply.
        /// </summary>
        public void SetDatabaseDefaults() { }

        /// <summary>
        /// The straight segments of the entity, for IntersectWith.
        /// </summary>
        internal virtual IEnumerable<Point3d[]> Segments()
        {
            for (int i = 0; i + 1 < Hull.Count; i++)
            {
                yield return new[] { Hull[i], Hull[i + 1] };
            }
        }

        /// <summary>
        /// Adds the points where straight segments of the two entities cross in the XY plane.
        /// </summary>
        public void IntersectWith(Entity other, Intersect mode, Point3dCollection points, IntPtr thisGsMarker, IntPtr otherGsMarker)
        {
            foreach (Point3d[] a in Segments())
            {
                foreach (Point3d[] b in other.Segments())
                {
                    foreach (Point3d p in Crossings(a[0], a[1], b[0], b[1]))
                    {
                        points.Add(p);
                    }
                }
            }
        }

        private static IEnumerable<Point3d> Crossings(Point3d a, Point3d b, Point3d c, Point3d d)
        {
            const double tol = 1e-9;
            double rx = b.X - a.X, ry = b.Y - a.Y, sx = d.X - c.X, sy = d.Y - c.Y;
            double denom = rx * sy - ry * sx;
            double qx = c.X - a.X, qy = c.Y - a.Y;
            if (Math.Abs(denom) > tol)
            {
                double t = (qx * sy - qy * sx) / denom;
                double u = (qx * ry - qy * rx) / denom;
                if (t >= -tol && t <= 1 + tol && u >= -tol && u <= 1 + tol)
                {
                    yield return a + (b - a) * t;
                }
                yield break;
            }
            double lengthSquared = rx * rx + ry * ry;
            if (Math.Abs(qx * ry - qy * rx) > tol || lengthSquared == 0)
            {
                yield break;
            }
            // Collinear: the ends of the overlap, if there is one.
            double t0 = (qx * rx + qy * ry) / lengthSquared;
            double t1 = ((d.X - a.X) * rx + (d.Y - a.Y) * ry) / lengthSquared;
            double lo = Math.Max(0, Math.Min(t0, t1)), hi = Math.Min(1, Math.Max(t0, t1));
            if (lo <= hi + tol)
            {
                yield return a + (b - a) * lo;
                if (hi - lo > tol)
                {
                    yield return a + (b - a) * hi;
                }
            }
        }

        internal static void CheckSize(params double[] sizes)
        {
            if (sizes.Any(s => !(s > 0) || double.IsInfinity(s)))
            {
                throw new Exception(ErrorStatus.InvalidInput);
            }
        }

        /// <summary>
        /// Points around an ellipse in a plane of constant Z.
        /// </summary>
        internal static IEnumerable<Point3d> Ring(double rx, double ry, double z, int count = 32)
        {
            for (int i = 0; i < count; i++)
            {
                double a = 2 * Math.PI * i / count;
                yield return new Point3d(rx * Math.Cos(a), ry * Math.Sin(a), z);
            }
        }
    }

    public abstract class Curve : Entity
    {
        public virtual Point3d StartPoint
        {
            get => Hull[0];
            set
            {
                if (Hull.Count == 0) Hull.Add(value);
                else Hull[0] = value;
            }
        }

        public virtual Point3d EndPoint => Hull[Hull.Count - 1];

        internal virtual bool IsClosedLoop => false;

        /// <summary>
        /// The normal of the curve's plane, where the curve has one.
        /// </summary>
        internal Vector3d? PlaneNormal { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            base.TransformBy(transform);
            if (PlaneNormal != null)
            {
                PlaneNormal = PlaneNormal.Value.TransformBy(transform).GetNormal();
            }
        }
    }

    public class Line : Curve
    {
        public Line(Point3d start, Point3d end)
        {
            Hull.Add(start);
            Hull.Add(end);
        }
    }

    public class Circle : Curve
    {
        public Circle(Point3d center, Vector3d normal, double radius)
        {
            Vector3d n = normal.GetNormal();
            Vector3d u = Math.Abs(n.Z) >= 0.9 ? Vector3d.XAxis : n.CrossProduct(Vector3d.ZAxis).GetNormal();
            Vector3d v = n.CrossProduct(u);
            Hull = Ring(radius, radius, 0).Select(p => center + u * p.X + v * p.Y).ToList();
            PlaneNormal = n;
        }

        internal override bool IsClosedLoop => true;

        internal override IEnumerable<Point3d[]> Segments() => base.Segments().Concat(new[] { new[] { Hull[Hull.Count - 1], Hull[0] } });
    }

    /// <summary>
    /// An arc in the XY plane, counter-clockwise from the start angle to the end angle.
    /// </summary>
    public class Arc : Curve
    {
        public Arc(Point3d center, double radius, double startAngle, double endAngle)
        {
            PlaneNormal = Vector3d.ZAxis;
            double start = startAngle % (2 * Math.PI);
            if (start < 0) start += 2 * Math.PI;
            double sweep = (endAngle - start) % (2 * Math.PI);
            if (sweep <= 0) sweep += 2 * Math.PI;
            const int steps = 32;
            for (int i = 0; i <= steps; i++)
            {
                double a = start + sweep * i / steps;
                Hull.Add(new Point3d(center.X + radius * Math.Cos(a), center.Y + radius * Math.Sin(a), center.Z));
            }
        }
    }

    public class Polyline : Curve
    {
        public Polyline()
        {
            PlaneNormal = Vector3d.ZAxis;
        }

        public bool Closed { get; set; }

        public void AddVertexAt(int index, Point2d point, double bulge, double startWidth, double endWidth)
        {
            Hull.Insert(index, new Point3d(point.X, point.Y, 0));
        }

        internal override bool IsClosedLoop => Closed;

        internal override IEnumerable<Point3d[]> Segments() =>
            Closed ? base.Segments().Concat(new[] { new[] { Hull[Hull.Count - 1], Hull[0] } }) : base.Segments();
    }

    public enum Poly3dType
    {
        SimplePoly = 0
    }

    public class PolylineVertex3d : Entity
    {
        public PolylineVertex3d(Point3d position)
        {
            Hull.Add(position);
        }

        public Point3d Position => Hull[0];
    }

    public class Polyline3d : Curve
    {
        public Polyline3d() { }

        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed)
        {
            foreach (Point3d p in vertices)
            {
                Hull.Add(p);
            }
            Closed = closed;
        }

        public bool Closed { get; set; }

        public ObjectId AppendVertex(PolylineVertex3d vertex)
        {
            if (Database == null)
            {
                throw new Exception(ErrorStatus.NoDatabase);
            }
            Database.AddObject(vertex, ObjectId);
            Hull.Add(vertex.Position);
            return vertex.ObjectId;
        }

        internal override bool IsClosedLoop => Closed;

        internal override IEnumerable<Point3d[]> Segments() =>
            Closed ? base.Segments().Concat(new[] { new[] { Hull[Hull.Count - 1], Hull[0] } }) : base.Segments();
    }

    public enum ConstrainType
    {
        TurnHeight = 0,
        Turns = 1,
        Height = 2
    }

    /// <summary>
    /// A helix about the Z axis through the origin, starting at angle 0 on the base radius.
    /// </summary>
    public class Helix : Curve
    {
        public double BaseRadius { get; set; }
        public double TopRadius { get; set; }
        public ConstrainType Constrain { get; set; }
        public double Height { get; set; }
        public double Turns { get; set; }

        public void CreateHelix()
        {
            CheckSize(BaseRadius, TopRadius, Height, Turns);
            int steps = (int)Math.Min(4000, Math.Ceiling(Turns * 32));
            Hull.Clear();
            for (int i = 0; i <= steps; i++)
            {
                double t = (double)i / steps, a = 2 * Math.PI * Turns * t, r = BaseRadius + (TopRadius - BaseRadius) * t;
                Hull.Add(new Point3d(r * Math.Cos(a), r * Math.Sin(a), Height * t));
            }
        }
    }

    public class Region : Entity
    {
        /// <summary>
        /// The loop's plane normal, turned to the side of the curves' own normal where they have
        /// one.
        /// </summary>
        private Region(IEnumerable<Point3d> loop, IEnumerable<Curve> curves)
        {
            Hull.AddRange(loop);
            Vector3d? given = curves.Select(c => c.PlaneNormal).FirstOrDefault(n => n != null);
            Normal = LoopNormal;
            if (given != null && Normal.DotProduct(given.Value) < 0)
            {
                Normal = -Normal;
            }
        }

        internal Vector3d Normal { get; private set; }

        public override void TransformBy(Matrix3d transform)
        {
            base.TransformBy(transform);
            Normal = Normal.TransformBy(transform).GetNormal();
        }

        /// <summary>
        /// The normal of the loop's plane by Newell's method.
        /// </summary>
        private Vector3d LoopNormal
        {
            get
            {
                double x = 0, y = 0, z = 0;
                for (int i = 0; i < Hull.Count; i++)
                {
                    Point3d a = Hull[i], b = Hull[(i + 1) % Hull.Count];
                    x += (a.Y - b.Y) * (a.Z + b.Z);
                    y += (a.Z - b.Z) * (a.X + b.X);
                    z += (a.X - b.X) * (a.Y + b.Y);
                }
                Vector3d n = new Vector3d(x, y, z);
                return n.Length == 0 ? Vector3d.ZAxis : n.GetNormal();
            }
        }

        /// <summary>
        /// One region for each closed curve and for each loop that open curves close end to end;
        /// curves that close no loop give nothing. An erased curve can't be used.
        /// </summary>
        public static DBObjectCollection CreateFromCurves(DBObjectCollection curves)
        {
            DBObjectCollection regions = new DBObjectCollection();
            List<List<Point3d>> open = new List<List<Point3d>>();
            List<Curve> openCurves = new List<Curve>();
            foreach (Curve curve in curves)
            {
                if (curve.IsErased)
                {
                    throw new Exception(ErrorStatus.WasErased);
                }
                if (curve.IsClosedLoop)
                {
                    regions.Add(new Region(curve.Hull, new[] { curve }));
                }
                else
                {
                    open.Add(new List<Point3d>(curve.Hull));
                    openCurves.Add(curve);
                }
            }
            while (open.Count > 0)
            {
                List<Point3d> loop = open[0];
                open.RemoveAt(0);
                bool grown = true;
                while (grown && !Near(loop[0], loop[loop.Count - 1]))
                {
                    grown = false;
                    for (int i = 0; i < open.Count && !grown; i++)
                    {
                        List<Point3d> next = open[i];
                        if (Near(next[next.Count - 1], loop[loop.Count - 1]))
                        {
                            next.Reverse();
                        }
                        if (Near(next[0], loop[loop.Count - 1]))
                        {
                            loop.AddRange(next.Skip(1));
                            open.RemoveAt(i);
                            grown = true;
                        }
                    }
                }
                if (loop.Count > 2 && Near(loop[0], loop[loop.Count - 1]))
                {
                    regions.Add(new Region(loop.Take(loop.Count - 1), openCurves));
                }
            }
            return regions;
        }

        private static bool Near(Point3d a, Point3d b) => a.DistanceTo(b) <= 1e-6;
    }

    public enum BooleanOperationType
    {
        BoolUnite = 0,
        BoolIntersect = 1,
        BoolSubtract = 2
    }

    public enum SweepOptionsAlignOption
    {
        NoAlignment = 0,
        AlignSweepEntityToPath = 1
    }

    public class SweepOptions { }

    public class SweepOptionsBuilder
    {
        public SweepOptionsAlignOption Align { get; set; }
        public Point3d BasePoint { get; set; }
        public bool Bank { get; set; }
        public SweepOptions ToSweepOptions() => new SweepOptions();
    }

    public class RevolveOptions { }

    public class RevolveOptionsBuilder
    {
        public bool CloseToAxis { get; set; }
        public double DraftAngle { get; set; }
        public double TwistAngle { get; set; }
        public RevolveOptions ToRevolveOptions() => new RevolveOptions();
    }

    public class LoftOptions { }

    public class Solid3d : Entity
    {
        /// <summary>
        /// A box centred on the origin.
        /// </summary>
        public void CreateBox(double length, double width, double height)
        {
            CheckSize(length, width, height);
            Hull.Clear();
            foreach (double x in new[] { -length / 2, length / 2 })
                foreach (double y in new[] { -width / 2, width / 2 })
                    foreach (double z in new[] { -height / 2, height / 2 })
                        Hull.Add(new Point3d(x, y, z));
        }

        /// <summary>
        /// A frustum about the Z axis, centred at mid-height; a top radius of 0 gives a cone.
        /// </summary>
        public void CreateFrustum(double height, double xRadius, double yRadius, double topXRadius)
        {
            CheckSize(height, xRadius, yRadius);
            if (!(topXRadius >= 0))
            {
                throw new Exception(ErrorStatus.InvalidInput);
            }
            Hull.Clear();
            Hull.AddRange(Ring(xRadius, yRadius, -height / 2));
            Hull.AddRange(Ring(topXRadius, yRadius * topXRadius / xRadius, height / 2));
        }

        public void Extrude(Region region, double height, double taperAngle)
        {
            CheckSize(height);
            Vector3d along = region.Normal * height;
            Hull = region.Hull.Concat(region.Hull.Select(p => p + along)).ToList();
        }

        public void CreateExtrudedSolid(Entity profile, Vector3d direction, SweepOptions options)
        {
            CheckSize(direction.Length);
            Hull = profile.Hull.Concat(profile.Hull.Select(p => p + direction)).ToList();
        }

        /// <summary>
        /// The path's points, widened on every side by half the profile's largest size.
        /// </summary>
        public void CreateSweptSolid(Entity profile, Entity path, SweepOptions options)
        {
            Extents3d size = profile.GeometricExtents;
            Vector3d diagonal = size.MaxPoint - size.MinPoint;
            double half = Math.Max(diagonal.X, Math.Max(diagonal.Y, diagonal.Z)) / 2;
            CheckSize(half);
            Extents3d.Of(path.Hull);
            Hull.Clear();
            foreach (Point3d p in path.Hull)
                foreach (double x in new[] { -half, half })
                    foreach (double y in new[] { -half, half })
                        foreach (double z in new[] { -half, half })
                            Hull.Add(p + new Vector3d(x, y, z));
        }

        /// <summary>
        /// The profile turned about the axis from the start angle through the angle.
        /// </summary>
        public void CreateRevolvedSolid(Entity profile, Point3d axisPoint, Vector3d axisDir, double angle, double startAngle, RevolveOptions options)
        {
            CheckSize(Math.Abs(angle), axisDir.Length);
            const int steps = 32;
            Hull.Clear();
            for (int i = 0; i <= steps; i++)
            {
                Matrix3d turn = Matrix3d.Rotation(startAngle + angle * i / steps, axisDir, axisPoint);
                Hull.AddRange(profile.Hull.Select(p => p.TransformBy(turn)));
            }
        }

        public void CreateLoftedSolid(Entity[] crossSections, Entity[] guideCurves, Entity pathCurve, LoftOptions options)
        {
            if (crossSections.Length < 2)
            {
                throw new Exception(ErrorStatus.InvalidInput);
            }
            Hull = crossSections.SelectMany(s => s.Hull).ToList();
            Extents3d.Of(Hull);
        }

        /// <summary>
        /// Subtracting keeps this solid's shape and uniting joins the two; the other solid is left
        /// empty.
        /// </summary>
        public void BooleanOperation(BooleanOperationType operation, Solid3d other)
        {
            if (operation == BooleanOperationType.BoolUnite)
            {
                Hull.AddRange(other.Hull);
            }
            other.Hull.Clear();
        }
    }

    /// <summary>
    /// Places the block's entities: the block's Origin goes to Position, then they turn by
    /// Rotation about Z through Position.
    /// </summary>
    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
        }

        public Point3d Position { get; set; }
        public double Rotation { get; set; }
        public ObjectId BlockTableRecord { get; }
        public string Name => ((BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead)).Name;

        public Matrix3d BlockTransform
        {
            get
            {
                BlockTableRecord block = (BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead);
                return Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Position) * Matrix3d.Displacement(Position - block.Origin);
            }
        }

        internal override IEnumerable<Point3d> Outline()
        {
            BlockTableRecord block = (BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead);
            Matrix3d place = BlockTransform;
            return block.Entities.SelectMany(e => e.Outline()).Select(p => p.TransformBy(place)).ToList();
        }

        public override void TransformBy(Matrix3d transform)
        {
            Vector3d xAxis = new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0).TransformBy(transform);
            Position = Position.TransformBy(transform);
            Rotation = Math.Atan2(xAxis.Y, xAxis.X);
        }
    }
}
