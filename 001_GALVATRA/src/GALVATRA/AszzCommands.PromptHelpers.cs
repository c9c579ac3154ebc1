using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// These helpers take object and cast to the AutoCAD type, so passing the wrong type throws
        /// InvalidCastException at the cast, not at compile time.
        /// </summary>
        internal static PromptStatus GetSelectionStatus(object o)
        {
            // Check Status before using Value; the selection value is only meaningful when Status
            // is OK.
            return ((PromptSelectionResult)o).Status;
        }

        internal static object GetOptionKeywords(object o)
        {
            return ((PromptOptions)o).Keywords;
        }

        internal static void AddKeywordEntry(object o, object q, object r, object s)
        {
            ((KeywordCollection)o).Add((string)q, (string)r, (string)s);
        }

        internal static void SetAppendKeywordsToMessage(object o, bool q)
        {
            ((PromptOptions)o).AppendKeywordsToMessage = q;
        }

        internal static object GetDistanceWithOptions(object o, object q)
        {
            return ((Editor)o).GetDistance((PromptDistanceOptions)q);
        }

        internal static object GetStringResult(object o)
        {
            return ((PromptResult)o).StringResult;
        }

        internal static object GetPointWithPrompt(object o, object q)
        {
            return ((Editor)o).GetPoint((string)q);
        }

        internal static object GetSelectionValue(object o)
        {
            // Call only after the status check; on cancel or an empty pick there is no usable
            // selection set.
            return ((PromptSelectionResult)o).Value;
        }

        internal static object GetSelectionObjectIds(object o)
        {
            return ((SelectionSet)o).GetObjectIds();
        }

        internal static object GetDatabaseObject(object o, ObjectId q, OpenMode r, bool s)
        {
            // The returned object belongs to the given transaction and must not be used after it
            // ends.
            return ((Transaction)o).GetObject(q, r, s);
        }

        internal static bool AreDifferentWrappers(object o, object q)
        {
            // The casts matter: compared as object, != would test reference identity, while typed
            // as DisposableWrapper the compiler picks that class's own operator overload.
            return (DisposableWrapper)o != (DisposableWrapper)q;
        }

        internal static Point3d GetPointResultValue(object o)
        {
            return ((PromptPointResult)o).Value;
        }

        internal static double GetDoubleResultValue(object o)
        {
            return ((PromptDoubleResult)o).Value;
        }

        internal static double ToDoubleValue(double o)
        {
            // Converting a double to double returns the same value, e.g. 2.5 stays 2.5.
            return System.Convert.ToDouble(o);
        }

        internal static object GetEntityWithOptions(object o, object q)
        {
            return ((Editor)o).GetEntity((PromptEntityOptions)q);
        }

        internal static ObjectId GetEntityObjectId(object o)
        {
            return ((PromptEntityResult)o).ObjectId;
        }

        internal static void SetAllowArbitraryInput(object o, bool q)
        {
            ((PromptKeywordOptions)o).AllowArbitraryInput = q;
        }

        internal static void SetDefaultKeyword(object o, object q)
        {
            ((KeywordCollection)o).Default = (string)q;
        }

        internal static void SetAllowNoneKeyword(object o, bool q)
        {
            ((PromptKeywordOptions)o).AllowNone = q;
        }

        internal static object GetKeywordSelection(object o, object q)
        {
            return ((Editor)o).GetKeywords((PromptKeywordOptions)q);
        }

        /// <summary>
        /// UseDefaultValue has an effect only if a default value is also set, as SetDefaultDistance
        /// does for distance prompts.
        /// </summary>
        internal static void SetUseDefaultValue(object o, bool q)
        {
            ((PromptNumericalOptions)o).UseDefaultValue = q;
        }

        internal static void SetDefaultDistance(object o, double q)
        {
            ((PromptDistanceOptions)o).DefaultValue = q;
        }

        internal static object GetPointWithOptions(object o, object q)
        {
            return ((Editor)o).GetPoint((PromptPointOptions)q);
        }

        internal static object GetDistanceWithPrompt(object o, object q)
        {
            return ((Editor)o).GetDistance((string)q);
        }

        internal static void SetPromptMessage(object o, object q)
        {
            ((PromptOptions)o).Message = (string)q;
        }

        /// <summary>
        /// Passing false makes the prompt reject 0 and ask again.
        /// </summary>
        internal static void SetAllowZero(object o, bool q)
        {
            ((PromptNumericalOptions)o).AllowZero = q;
        }

        /// <summary>
        /// Passing false makes the prompt reject values below zero.
        /// </summary>
        internal static void SetAllowNegative(object o, bool q)
        {
            ((PromptNumericalOptions)o).AllowNegative = q;
        }

        internal static void AddKeyword(object o, object q)
        {
            ((KeywordCollection)o).Add((string)q);
        }

        internal static void SetNumericAllowNone(object o, bool q)
        {
            ((PromptNumericalOptions)o).AllowNone = q;
        }

        internal static object GetIntegerWithOptions(object o, object q)
        {
            return ((Editor)o).GetInteger((PromptIntegerOptions)q);
        }

        internal static int GetIntegerResultValue(object o)
        {
            return ((PromptIntegerResult)o).Value;
        }

        /// <summary>
        /// Delegate for a block builder; it returns the ObjectId of the block it produces.
        /// </summary>
        public delegate ObjectId cadeBlock();
    }
}
