using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Viewport = Autodesk.AutoCAD.GraphicsInterface.Viewport;

namespace ObtaTor
{
    internal partial class MarkerGlyph : Glyph
    {   
        /// <summary>
        /// Snap point stored by SetLocation; SubViewportDraw reads it on every redraw, so the
        /// diamond always follows the most recent point.
        /// </summary>
        private Point3d location;

        public override void SetLocation(Point3d point)
        {
            location = point;
        }

        /// <summary>
        /// Nothing is drawn unless feature flag 52 is enabled.
        /// </summary>
        protected override void SubViewportDraw(ViewportDraw draw)
        {
            if (!FeatureFlags.StringTable.IsAvailable(52))
                return;
            Viewport viewport = draw.Viewport;
            double glyphSize = CustomObjectSnapMode.GlyphSize;
            Point2d numPixelsInUnitSquare = viewport.GetNumPixelsInUnitSquare(location);
            // The glyph size is in pixels; this makes it drawing units.
            glyphSize /= numPixelsInUnitSquare.X;
            // Diamond corners lie glyphSize from the snap point's eye position along ±X and ±Y,
            // then go eye-to-world so the diamond faces the viewer; with size 3 at (10,5,0) and
            // one pixel a unit, eye corners are (13,5), (10,8), (7,5), (10,2).
            Point3d eye = location.TransformBy(viewport.WorldToEyeTransform);
            Point3d[] point3ds = new Point3d[4];
            point3ds[0] = new Point3d(eye.X + glyphSize, eye.Y, eye.Z).TransformBy(viewport.EyeToWorldTransform);
            point3ds[1] = new Point3d(eye.X, eye.Y + glyphSize, eye.Z).TransformBy(viewport.EyeToWorldTransform);
            point3ds[2] = new Point3d(eye.X - glyphSize, eye.Y, eye.Z).TransformBy(viewport.EyeToWorldTransform);
            point3ds[3] = new Point3d(eye.X, eye.Y - glyphSize, eye.Z).TransformBy(viewport.EyeToWorldTransform);
            draw.Geometry.Polygon(new Point3dCollection(point3ds));
            draw.Geometry.Text(point3ds[3], Vector3d.ZAxis, Vector3d.XAxis, glyphSize, 1.0, 0.0, "{Gh|[\0");
        }

        public MarkerGlyph()
        {
        }
    }
}
