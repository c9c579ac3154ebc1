/*
 * Fills the form's numeric inputs and option buttons from an XML file. LoadFromXml loads the root
 * element and compares one of its attributes with a looked-up string to pick one of two layouts:
 * one sets eleven inputs, the other sets eight inputs and checks one of two radio buttons. Nearly
 * every value comes through ReadDecimal, which walks root, group element, item element and
 * attribute, with every name fetched by integer key from ResourceStrings.StringTable.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;


namespace GALVATRA
{
    public partial class BearingForm : System.Windows.Forms.Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFromXml(string path)
        {
            XElement root;
            string optionType;
            // When IsAvailable(136) returns false, the method returns without reading anything or
            // raising an error.
            if (ResourceStrings.StringTable.IsAvailable(136))
            {
                try
                {
                    // A missing file leaves every input as it was.
                    if (!File.Exists(path))
                    {
                        return;
                    }
                    root = XElement.Load(path);
                    // A root without this attribute throws here, because Attribute returns null
                    // before Value is read.
                    if (root.Attribute(ResourceStrings.StringTable.GetString(19728)).Value == ResourceStrings.StringTable.GetString(19740))
                    {
                        // Assigning a NumericUpDown a Value outside its Minimum and Maximum throws
                        // ArgumentOutOfRangeException, so one out-of-range value in the file stops
                        // the load.
                        HoleDiameterInput.Value = ReadDecimal(root, 19748, 19756, 19764);
                        AnchorLengthInput.Value = ReadDecimal(root, 19772, 19780, 19788);
                        AnchorDiameterInput.Value = ReadDecimal(root, 19796, 19804, 19812);
                        PlateWidthInput.Value = ReadDecimal(root, 19820, 19828, 19836);
                        // This value is a plain root attribute rather than a nested element, so it
                        // is read without ReadDecimal.
                        OffsetCountInput.Value = Convert.ToDecimal(root.Attribute(ResourceStrings.StringTable.GetString(19844)).Value);
                        BoltSpacingInput.Value = ReadDecimal(root, 19852, 19860, 19868);
                        BearingThicknessInput.Value = ReadDecimal(root, 19876, 19884, 19892);
                        BearingWidthInput.Value = ReadDecimal(root, 19900, 19908, 19916);
                        GussetThicknessInput.Value = ReadDecimal(root, 19924, 19932, 19940);
                        AnchorOffsetInput.Value = ReadDecimal(root, 19948, 19956, 19964);
                        ElevationInput.Value = ReadDecimal(root, 19972, 19980, 19988);
                        return;
                    }

                    // Every root whose attribute differs from the string above takes this layout.
                    LeftWidthInput.Value = ReadDecimal(root, 19996, 20004, 20012);
                    optionType = root.Element(ResourceStrings.StringTable.GetString(20020))
                        .Element(ResourceStrings.StringTable.GetString(20028))
                        .Attribute(ResourceStrings.StringTable.GetString(20036)).Value;
                    // Any text other than this string, not just one specific other value, checks
                    // the second button.
                    if (optionType == ResourceStrings.StringTable.GetString(20048))
                    {
                        FirstOptionButton.Checked = true;
                    }
                    else
                    {
                        SecondOptionButton.Checked = true;
                    }
                    BaseLengthInput.Value = ReadDecimal(root, 20060, 20068, 20076);
                    BottomHeightInput.Value = ReadDecimal(root, 20084, 20092, 20100);
                    TopHeightInput.Value = ReadDecimal(root, 20108, 20116, 20124);
                    RightWidthInput.Value = ReadDecimal(root, 20132, 20140, 20148);
                    BaseDepthInput.Value = ReadDecimal(root, 20156, 20164, 20172);
                    LoadForceInput.Value = ReadDecimal(root, 20180, 20188, 20196);
                    DesignLoadInput.Value = Convert.ToDecimal(root.Attribute(ResourceStrings.StringTable.GetString(20204)).Value);
                }
                catch (Exception)
                {
                    // Exceptions reach the caller, and inputs assigned before the failure keep
                    // their new values.
                    throw;
                }
            }
        }

        /// <summary>
        /// Convert.ToDecimal parses with the current culture; a missing group, item or attribute
        /// throws NullReferenceException.
        /// </summary>
        private static decimal ReadDecimal(XElement root, int groupKey, int itemKey, int attributeKey)
        {
            return Convert.ToDecimal(root.Element(ResourceStrings.StringTable.GetString(groupKey))
                .Element(ResourceStrings.StringTable.GetString(itemKey))
                .Attribute(ResourceStrings.StringTable.GetString(attributeKey)).Value);
        }
    }
}
