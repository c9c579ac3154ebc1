// Stand-in for the CAD host's .NET API: the plug-in names these namespaces in using directives
// but calls nothing in them.
namespace Autodesk.AutoCAD.Colors
{
    public class Color { }
}

namespace Autodesk.AutoCAD.Windows
{
    public class Window { }
}
