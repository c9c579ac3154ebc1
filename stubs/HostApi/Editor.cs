// Stand-in for the CAD host's .NET API, namespace Autodesk.AutoCAD.EditorInput. Each prompt reads
// one line of standard input: a point "x,y,z" (or "x,y"), a number, an angle in degrees (handed
// on in radians), a keyword, a selection as handles separated by spaces, an entity as one handle.
// An empty line is a null response (the default where one is set); "*Cancel*" or the end of
// input cancels. Messages go to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        None = 5000,
        OK = 5100,
        Keyword = -5005,
        Cancel = -5002,
        Error = -5001
    }

    public enum SamplerStatus
    {
        OK = 0,
        NoChange = 1,
        Cancel = 2
    }

    [Flags]
    public enum UserInputControls
    {
        NoZeroResponseAccepted = 0x2,
        NoNegativeResponseAccepted = 0x4,
        NoDwgLimitsChecking = 0x8,
        NullResponseAccepted = 0x20,
        Accept3dCoordinates = 0x80
    }

    public class Keyword
    {
        internal Keyword(string globalName, string localName, string displayName)
        {
            GlobalName = globalName;
            LocalName = localName;
            DisplayName = displayName;
        }

        public string GlobalName { get; }
        public string LocalName { get; }
        public string DisplayName { get; }
    }

    public class KeywordCollection : IEnumerable
    {
        private readonly List<Keyword> keywords = new List<Keyword>();

        public string Default { get; set; }

        public void Add(string globalName) => Add(globalName, globalName, globalName);

        public void Add(string globalName, string localName, string displayName)
        {
            keywords.Add(new Keyword(globalName, localName, displayName));
        }

        /// <summary>
        /// The global name of the keyword typed (local or global name, any case), or null.
        /// </summary>
        internal string Match(string input) =>
            keywords.FirstOrDefault(k => string.Equals(k.LocalName, input, StringComparison.OrdinalIgnoreCase)
                || string.Equals(k.GlobalName, input, StringComparison.OrdinalIgnoreCase))?.GlobalName;

        internal string Describe() => keywords.Count == 0 ? "" : " [" + string.Join("/", keywords.Select(k => k.DisplayName)) + "]";

        public IEnumerator GetEnumerator() => keywords.GetEnumerator();
    }

    public abstract class PromptOptions
    {
        protected PromptOptions(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public bool AppendKeywordsToMessage { get; set; }

        internal string Text => (Message + (AppendKeywordsToMessage ? Keywords.Describe() : "")).TrimEnd() + " ";
    }

    public class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
    }

    public abstract class PromptNumericalOptions : PromptOptions
    {
        protected PromptNumericalOptions(string message) : base(message) { }

        public bool AllowZero { get; set; } = true;
        public bool AllowNegative { get; set; } = true;
        public bool AllowNone { get; set; }
        public bool UseDefaultValue { get; set; }
    }

    public class PromptDistanceOptions : PromptNumericalOptions
    {
        public PromptDistanceOptions(string message) : base(message) { }

        public double DefaultValue { get; set; }
    }

    public class PromptIntegerOptions : PromptNumericalOptions
    {
        public PromptIntegerOptions(string message) : base(message) { }

        public int DefaultValue { get; set; }
    }

    public class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }

        public bool AllowArbitraryInput { get; set; }
        public bool AllowNone { get; set; }
    }

    public class PromptEntityOptions : PromptOptions
    {
        public PromptEntityOptions(string message) : base(message) { }
    }

    public class PromptSelectionOptions { }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult = null)
        {
            Status = status;
            StringResult = stringResult;
        }

        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value = default(Point3d), string stringResult = null) : base(status, stringResult)
        {
            Value = value;
        }

        public Point3d Value { get; }
    }

    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, double value = 0, string stringResult = null) : base(status, stringResult)
        {
            Value = value;
        }

        public double Value { get; }
    }

    public class PromptIntegerResult : PromptResult
    {
        internal PromptIntegerResult(PromptStatus status, int value = 0, string stringResult = null) : base(status, stringResult)
        {
            Value = value;
        }

        public int Value { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id = default(ObjectId)) : base(status)
        {
            ObjectId = id;
        }

        public ObjectId ObjectId { get; }
    }

    public class SelectedObject
    {
        internal SelectedObject(ObjectId id)
        {
            ObjectId = id;
        }

        public ObjectId ObjectId { get; }
    }

    public class SelectionSet : IEnumerable
    {
        private readonly List<ObjectId> ids;

        internal SelectionSet(List<ObjectId> ids)
        {
            this.ids = ids;
        }

        public ObjectId[] GetObjectIds() => ids.ToArray();
        public IEnumerator GetEnumerator() => ids.Select(id => new SelectedObject(id)).GetEnumerator();
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value = null)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public abstract class JigPromptOptions
    {
        protected JigPromptOptions() { }

        protected JigPromptOptions(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public UserInputControls UserInputControls { get; set; }
    }

    public class JigPromptPointOptions : JigPromptOptions
    {
        public JigPromptPointOptions() { }

        public JigPromptPointOptions(string message) : base(message) { }
    }

    public class JigPromptAngleOptions : JigPromptOptions
    {
        public JigPromptAngleOptions(string message) : base(message) { }

        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
    }

    public class JigPrompts
    {
        internal JigPrompts() { }

        public PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            bool allowNone = (options.UserInputControls & UserInputControls.NullResponseAccepted) != 0;
            return Answered(Editor.Ask(options.Message?.TrimEnd() + " ", allowNone, text => Editor.ParsePoint(text, out Point3d p) ? new PromptPointResult(PromptStatus.OK, p) : null,
                status => new PromptPointResult(status)));
        }

        public PromptDoubleResult AcquireAngle(JigPromptAngleOptions options)
        {
            bool allowNone = (options.UserInputControls & UserInputControls.NullResponseAccepted) != 0;
            return Answered(Editor.Ask(options.Message?.TrimEnd() + " ", allowNone, text => Editor.ParseNumber(text, out double degrees) ? new PromptDoubleResult(PromptStatus.OK, degrees * Math.PI / 180) : null,
                status => new PromptDoubleResult(status)));
        }

        /// <summary>
        /// The status of the last answer read; OK while none was read.
        /// </summary>
        internal PromptStatus Status { get; private set; } = PromptStatus.OK;

        private T Answered<T>(T result) where T : PromptResult
        {
            Status = result.Status;
            return result;
        }
    }

    public abstract class Jig
    {
        protected abstract SamplerStatus Sampler(JigPrompts prompts);

        internal SamplerStatus Sample(JigPrompts prompts) => Sampler(prompts);

        internal abstract void Apply();
    }

    public abstract class EntityJig : Jig
    {
        protected EntityJig(Entity entity)
        {
            Entity = entity;
        }

        protected Entity Entity { get; }

        protected abstract bool Update();

        internal override void Apply() => Update();
    }

    public abstract class DrawJig : Jig
    {
        protected abstract bool WorldDraw(WorldDraw draw);

        internal override void Apply() => WorldDraw(new WorldDraw());
    }

    public class Editor
    {
        private readonly Document document;

        internal Editor(Document document)
        {
            this.document = document;
        }

        public ObjectId ActiveViewportId => document.Database.ActiveViewportId;

        public void WriteMessage(string message, params object[] parameter)
        {
            Console.Write(parameter.Length == 0 ? message : string.Format(message, parameter));
        }

        /// <summary>
        /// Reads lines until one is understood: the end of input or "*Cancel*" cancels, an empty
        /// line is a null response where one is allowed, a keyword of the prompt gives Keyword.
        /// </summary>
        internal static T Ask<T>(string prompt, bool allowNone, Func<string, T> parse, Func<PromptStatus, T> status) where T : class
        {
            while (true)
            {
                Console.Write(prompt);
                string line = Console.In.ReadLine();
                if (Console.IsInputRedirected)
                {
                    Console.WriteLine(line ?? "");
                }
                if (line == null || line.Trim() == "*Cancel*")
                {
                    return status(PromptStatus.Cancel);
                }
                line = line.Trim();
                if (line == "" && allowNone)
                {
                    return status(PromptStatus.None);
                }
                T result = line == "" ? null : parse(line);
                if (result != null)
                {
                    return result;
                }
                Console.WriteLine("Invalid input.");
            }
        }

        internal static bool ParseNumber(string text, out double value) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

        internal static bool ParsePoint(string text, out Point3d point)
        {
            point = default(Point3d);
            string[] parts = text.Split(',');
            double[] xyz = new double[3];
            if (parts.Length < 2 || parts.Length > 3)
            {
                return false;
            }
            for (int i = 0; i < parts.Length; i++)
            {
                if (!ParseNumber(parts[i].Trim(), out xyz[i]))
                {
                    return false;
                }
            }
            point = new Point3d(xyz);
            return true;
        }

        public PromptPointResult GetPoint(string message) => GetPoint(new PromptPointOptions(message));

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            return Ask(options.Text, true, text =>
            {
                string keyword = options.Keywords.Match(text);
                if (keyword != null) return new PromptPointResult(PromptStatus.Keyword, default(Point3d), keyword);
                return ParsePoint(text, out Point3d p) ? new PromptPointResult(PromptStatus.OK, p) : null;
            }, status => new PromptPointResult(status));
        }

        public PromptDoubleResult GetDistance(string message) => GetDistance(new PromptDistanceOptions(message));

        public PromptDoubleResult GetDistance(PromptDistanceOptions options)
        {
            PromptDoubleResult result = Ask(options.Text, true, text =>
            {
                string keyword = options.Keywords.Match(text);
                if (keyword != null) return new PromptDoubleResult(PromptStatus.Keyword, 0, keyword);
                return ParseNumber(text, out double d) && Allowed(options, d) ? new PromptDoubleResult(PromptStatus.OK, d) : null;
            }, status => new PromptDoubleResult(status));
            if (result.Status == PromptStatus.None && options.UseDefaultValue)
            {
                return new PromptDoubleResult(PromptStatus.OK, options.DefaultValue);
            }
            return result;
        }

        public PromptIntegerResult GetInteger(PromptIntegerOptions options)
        {
            bool hasDefault = options.Keywords.Default != null || options.UseDefaultValue;
            PromptIntegerResult result = Ask(options.Text, options.AllowNone || hasDefault, text =>
            {
                string keyword = options.Keywords.Match(text);
                if (keyword != null) return new PromptIntegerResult(PromptStatus.Keyword, 0, keyword);
                return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) && Allowed(options, i) ? new PromptIntegerResult(PromptStatus.OK, i) : null;
            }, status => new PromptIntegerResult(status));
            if (result.Status == PromptStatus.None && options.Keywords.Default != null)
            {
                return new PromptIntegerResult(PromptStatus.Keyword, 0, options.Keywords.Default);
            }
            if (result.Status == PromptStatus.None && options.UseDefaultValue)
            {
                return new PromptIntegerResult(PromptStatus.OK, options.DefaultValue);
            }
            return result;
        }

        private static bool Allowed(PromptNumericalOptions options, double value)
        {
            return (options.AllowZero || value != 0) && (options.AllowNegative || value >= 0);
        }

        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            bool hasDefault = options.Keywords.Default != null;
            PromptResult result = Ask(options.Text, options.AllowNone || hasDefault, text =>
            {
                string keyword = options.Keywords.Match(text);
                if (keyword != null) return new PromptResult(PromptStatus.OK, keyword);
                return options.AllowArbitraryInput ? new PromptResult(PromptStatus.OK, text) : null;
            }, status => new PromptResult(status));
            if (result.Status == PromptStatus.None && hasDefault)
            {
                return new PromptResult(PromptStatus.OK, options.Keywords.Default);
            }
            return result;
        }

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            return Ask(options.Text, true, text =>
                document.Database.TryGetObjectId(text, out ObjectId id) && id.GetObject(OpenMode.ForRead) is Entity ? new PromptEntityResult(PromptStatus.OK, id) : null,
                status => new PromptEntityResult(status));
        }

        public PromptSelectionResult GetSelection()
        {
            List<ObjectId> picked = null;
            PromptResult result = Ask("\nSelect objects: ", true, text =>
            {
                picked = new List<ObjectId>();
                foreach (string handle in text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!document.Database.TryGetObjectId(handle, out ObjectId id) || !(id.GetObject(OpenMode.ForRead) is Entity))
                    {
                        return null;
                    }
                    if (!picked.Contains(id)) picked.Add(id);
                }
                return new PromptResult(PromptStatus.OK);
            }, status => new PromptResult(status));
            if (result.Status == PromptStatus.OK)
            {
                return new PromptSelectionResult(PromptStatus.OK, new SelectionSet(picked));
            }
            return new PromptSelectionResult(result.Status == PromptStatus.None ? PromptStatus.Error : result.Status);
        }

        /// <summary>
        /// The entities of the current space whose extents meet the window in the XY plane.
        /// </summary>
        public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2)
        {
            BlockTableRecord space = (BlockTableRecord)document.Database.CurrentSpaceId.GetObject(OpenMode.ForRead);
            double x0 = Math.Min(pt1.X, pt2.X), x1 = Math.Max(pt1.X, pt2.X), y0 = Math.Min(pt1.Y, pt2.Y), y1 = Math.Max(pt1.Y, pt2.Y);
            List<ObjectId> ids = space.Entities.Where(e =>
            {
                Extents3d box = e.GeometricExtents;
                return box.MinPoint.X <= x1 && box.MaxPoint.X >= x0 && box.MinPoint.Y <= y1 && box.MaxPoint.Y >= y0;
            }).Select(e => e.ObjectId).ToList();
            return ids.Count == 0 ? new PromptSelectionResult(PromptStatus.Error) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        /// <summary>
        /// Runs one sample of the jig, then its Update or WorldDraw when the sample changed. The drag
        /// ends with the status of the answer that ended it: Cancel, None for a null response, else OK.
        /// </summary>
        public PromptResult Drag(Jig jig)
        {
            JigPrompts prompts = new JigPrompts();
            SamplerStatus sampled = jig.Sample(prompts);
            if (sampled == SamplerStatus.Cancel || prompts.Status == PromptStatus.Cancel)
            {
                return new PromptResult(PromptStatus.Cancel);
            }
            if (sampled == SamplerStatus.OK)
            {
                jig.Apply();
            }
            return new PromptResult(prompts.Status == PromptStatus.None ? PromptStatus.None : PromptStatus.OK);
        }

        /// <summary>
        /// The drawing has only model space and no display here.
        /// </summary>
        public void SwitchToModelSpace() { }

        public void UpdateTiledViewportsFromDatabase() { }
    }
}
