/*
 * Thin static helpers that take AutoCAD editor, prompt-option, prompt-result, selection and
 * transaction objects typed as object, cast them to their concrete AutoCAD .NET types, and then
 * read a property, set a property or forward one call. The setters configure an options object,
 * the Get...With helpers pass that object to an Editor, and the result readers unpack the Status,
 * Value or ObjectId it returns. No helper keeps state. Passing the wrong type fails at run time
 * with an InvalidCastException at the cast, not at compile time.
 */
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
        /// Check this before calling GetSelectionValue, because the selection value is only usable
        /// when the prompt ended with OK.
        /// </summary>
        internal static PromptStatus GetSelectionStatus(object result)
        {
            return ((PromptSelectionResult)result).Status;
        }

        internal static object GetOptionKeywords(object options)
        {
            return ((PromptOptions)options).Keywords;
        }

        /// <summary>
        /// Registers one keyword under separate global, local and display names, and all three must
        /// be strings or the cast throws.
        /// </summary>
        internal static void AddKeywordEntry(object keywords, object globalName, object localName, object displayName)
        {
            ((KeywordCollection)keywords).Add((string)globalName, (string)localName, (string)displayName);
        }

        internal static void SetAppendKeywordsToMessage(object options, bool append)
        {
            ((PromptOptions)options).AppendKeywordsToMessage = append;
        }

        internal static object GetDistanceWithOptions(object editor, object options)
        {
            return ((Editor)editor).GetDistance((PromptDistanceOptions)options);
        }

        internal static object GetStringResult(object result)
        {
            return ((PromptResult)result).StringResult;
        }

        internal static object GetPointWithPrompt(object editor, object message)
        {
            return ((Editor)editor).GetPoint((string)message);
        }

        internal static object GetSelectionValue(object result)
        {
            return ((PromptSelectionResult)result).Value;
        }

        internal static object GetSelectionObjectIds(object selectionSet)
        {
            return ((SelectionSet)selectionSet).GetObjectIds();
        }

        /// <summary>
        /// The returned object belongs to the transaction and is closed when the transaction ends,
        /// so it must not be kept past that point. Passing true for openErased also returns objects
        /// that have been erased.
        /// </summary>
        internal static object GetDatabaseObject(object transaction, ObjectId id, OpenMode mode, bool openErased)
        {
            return ((Transaction)transaction).GetObject(id, mode, openErased);
        }

        internal static bool AreDifferentWrappers(object first, object second)
        {
            // Both sides are cast to DisposableWrapper so that its own inequality operator is used
            // rather than plain reference comparison on object, and either side may be null.
            return (DisposableWrapper)first != (DisposableWrapper)second;
        }

        internal static Point3d GetPointResultValue(object result)
        {
            return ((PromptPointResult)result).Value;
        }

        internal static double GetDoubleResultValue(object result)
        {
            return ((PromptDoubleResult)result).Value;
        }

        internal static double ToDoubleValue(double value)
        {
            return System.Convert.ToDouble(value);
        }

        internal static object GetEntityWithOptions(object editor, object options)
        {
            return ((Editor)editor).GetEntity((PromptEntityOptions)options);
        }

        internal static ObjectId GetEntityObjectId(object result)
        {
            return ((PromptEntityResult)result).ObjectId;
        }

        /// <summary>
        /// Lets the keyword prompt return typed text that matches no registered keyword.
        /// </summary>
        internal static void SetAllowArbitraryInput(object options, bool allow)
        {
            ((PromptKeywordOptions)options).AllowArbitraryInput = allow;
        }

        /// <summary>
        /// The keyword is passed through as a string, so it should already be in the collection.
        /// </summary>
        internal static void SetDefaultKeyword(object keywords, object keyword)
        {
            ((KeywordCollection)keywords).Default = (string)keyword;
        }

        internal static void SetAllowNoneKeyword(object options, bool allow)
        {
            ((PromptKeywordOptions)options).AllowNone = allow;
        }

        internal static object GetKeywordSelection(object editor, object options)
        {
            return ((Editor)editor).GetKeywords((PromptKeywordOptions)options);
        }

        /// <summary>
        /// The DefaultValue set through SetDefaultDistance is only offered to the user when this
        /// flag is true.
        /// </summary>
        internal static void SetUseDefaultValue(object options, bool use)
        {
            ((PromptNumericalOptions)options).UseDefaultValue = use;
        }

        internal static void SetDefaultDistance(object options, double distance)
        {
            ((PromptDistanceOptions)options).DefaultValue = distance;
        }

        internal static object GetPointWithOptions(object editor, object options)
        {
            return ((Editor)editor).GetPoint((PromptPointOptions)options);
        }

        internal static object GetDistanceWithPrompt(object editor, object message)
        {
            return ((Editor)editor).GetDistance((string)message);
        }

        internal static void SetPromptMessage(object options, object message)
        {
            ((PromptOptions)options).Message = (string)message;
        }

        /// <summary>
        /// With AllowZero set to false, an entry of 0 is rejected and the user is prompted again.
        /// </summary>
        internal static void SetAllowZero(object options, bool allow)
        {
            ((PromptNumericalOptions)options).AllowZero = allow;
        }

        /// <summary>
        /// With AllowNegative set to false, an entry such as -5 is rejected and the user is
        /// prompted again.
        /// </summary>
        internal static void SetAllowNegative(object options, bool allow)
        {
            ((PromptNumericalOptions)options).AllowNegative = allow;
        }

        internal static void AddKeyword(object keywords, object keyword)
        {
            ((KeywordCollection)keywords).Add((string)keyword);
        }

        /// <summary>
        /// This is separate from SetAllowNoneKeyword: this flag applies to numeric prompts and lets
        /// an empty Enter return a None status.
        /// </summary>
        internal static void SetNumericAllowNone(object options, bool allow)
        {
            ((PromptNumericalOptions)options).AllowNone = allow;
        }

        internal static object GetIntegerWithOptions(object editor, object options)
        {
            return ((Editor)editor).GetInteger((PromptIntegerOptions)options);
        }

        internal static int GetIntegerResultValue(object result)
        {
            return ((PromptIntegerResult)result).Value;
        }

        /// <summary>
        /// Signature for a parameterless callback that yields an ObjectId.
        /// </summary>
        public delegate ObjectId cadeBlock();
    }
}
