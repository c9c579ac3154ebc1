// Stand-in for the CAD host's command line, the start of the plug-in. It loads GALVATRA.dll and
// ObtaTor.dll, reads one command name per line from standard input and runs the [CommandMethod]
// of that global name (any case) on the document's instance of its class; the command reads its
// answers from the next lines. After each command it lists model space. Besides the plug-in's
// commands it knows BOX (centre point, then length, width, height). End of input ends it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Host
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            Dictionary<string, MethodInfo> commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (string file in new[] { "GALVATRA.dll", "ObtaTor.dll" })
            {
                Assembly plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
                foreach (MethodInfo method in plugin.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)))
                {
                    foreach (CommandMethodAttribute command in method.GetCustomAttributes<CommandMethodAttribute>())
                    {
                        commands[command.GlobalName] = method;
                    }
                }
            }
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string name = line.Trim();
                if (name == "")
                {
                    continue;
                }
                Console.WriteLine("Command: " + name);
                try
                {
                    if (name.Equals("BOX", StringComparison.OrdinalIgnoreCase))
                    {
                        Box();
                    }
                    else if (commands.TryGetValue(name, out MethodInfo method))
                    {
                        Run(method);
                    }
                    else
                    {
                        Console.WriteLine("Unknown command \"" + name + "\".");
                        continue;
                    }
                }
                catch (System.Exception error)
                {
                    System.Exception cause = error is TargetInvocationException ? error.InnerException : error;
                    Console.WriteLine("Exception in command " + name + ": " + cause.GetType().Name + ": " + cause.Message);
                }
                ListModelSpace();
            }
        }

        private static void Run(MethodInfo method)
        {
            object target = null;
            if (!method.IsStatic)
            {
                Dictionary<Type, object> instances = Application.DocumentManager.MdiActiveDocument.CommandObjects;
                if (!instances.TryGetValue(method.DeclaringType, out target))
                {
                    target = Activator.CreateInstance(method.DeclaringType, true);
                    instances[method.DeclaringType] = target;
                }
            }
            method.Invoke(target, null);
        }

        private static void Box()
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Editor editor = document.Editor;
            PromptPointResult centre = editor.GetPoint("\nCentre of box: ");
            if (centre.Status != PromptStatus.OK)
            {
                return;
            }
            double[] size = new double[3];
            string[] names = { "Length", "Width", "Height" };
            for (int i = 0; i < 3; i++)
            {
                PromptDoubleResult answer = editor.GetDistance(new PromptDistanceOptions("\n" + names[i] + ": ") { AllowZero = false, AllowNegative = false });
                if (answer.Status != PromptStatus.OK)
                {
                    return;
                }
                size[i] = answer.Value;
            }
            using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)transaction.GetObject(document.Database.CurrentSpaceId, OpenMode.ForWrite);
                Solid3d box = new Solid3d();
                box.CreateBox(size[0], size[1], size[2]);
                box.TransformBy(Matrix3d.Displacement(centre.Value.GetAsVector()));
                space.AppendEntity(box);
                transaction.AddNewlyCreatedDBObject(box, true);
                transaction.Commit();
            }
        }

        private static void ListModelSpace()
        {
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            Console.WriteLine("Model space:");
            foreach (ObjectId id in (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForRead))
            {
                Entity entity = (Entity)id.GetObject(OpenMode.ForRead);
                string extents;
                try
                {
                    extents = entity.GeometricExtents.ToString();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                    extents = "no extents";
                }
                string block = entity is BlockReference reference ? " " + reference.Name : "";
                Console.WriteLine("  " + id.Handle + " " + entity.GetType().Name + block + " " + extents);
            }
        }
    }
}
