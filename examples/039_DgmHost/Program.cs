// Example host of 039's DGM command set: it does the part of the absent drawing program, no more.
// It makes a drawing (or opens one it saved before), creates CL_dorvoVio(document, false), queues the
// user's answers to the CAD prompts from its command line, runs the named command and saves the
// drawing in the CAD stand-in's own file form. Dialogs and file dialogs are the real Windows Forms ones.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;

namespace DgmHost
{
    public static class Program
    {
        const string Usage = "039_DgmHost [-open Zeichnung] Befehl[:true|false] Zeichnung [Antwort ...]\n" +
            "  Befehl: ein Befehl von CL_dorvoVio, z.B. CMD_melbeVik_Volumen, DGM_CMD_InsertBrk:true\n" +
            "  Antworten in der Reihenfolge der Eingabeaufforderungen:\n" +
            "    x,y[,z]            Punkt\n    Zahl               Zahl\n" +
            "    P:x,y,z;x,y,z;...  3D-Polylinie, in die Zeichnung gelegt und gewählt\n" +
            "    E:n                das n-te Objekt der geöffneten Zeichnung, gewählt\n" +
            "    T:Text, sonst      Text oder Schlüsselwort";

        [STAThread]
        public static int Main(string[] args)
        {
            int i = 0;
            vdDocument doc = new vdDocumentComponent(null).Document;
            if (args.Length > 1 && args[0] == "-open")
            {
                if (!doc.Open(args[1])) { Console.Error.WriteLine("Zeichnung nicht lesbar: " + args[1]); return 2; }
                i = 2;
            }
            if (args.Length < i + 2) { Console.Error.WriteLine(Usage); return 1; }
            doc.OnPrompt += t => { if (t == null) Console.WriteLine(); else Console.Write(t); };
            CL_dorvoVio dorvoVio = new CL_dorvoVio(doc, false);
            for (int k = i + 2; k < args.Length; k++)
                doc.ActionUtility.QueueInput(Answer(doc, args[k]));
            if (!Run(dorvoVio, args[i])) { Console.Error.WriteLine("Unbekannter Befehl: " + args[i] + "\n" + Usage); return 1; }
            return doc.SaveAs(args[i + 1]) ? 0 : 2;
        }

        /// <summary>Runs the public command named (bool argument after ':', a parent form is null).</summary>
        public static bool Run(CL_dorvoVio dorvoVio, string command)
        {
            string[] parts = command.Split(':');
            MethodInfo m = typeof(CL_dorvoVio).GetMethods().FirstOrDefault(x => x.Name == parts[0] && x.ReturnType == typeof(void));
            if (m == null) return false;
            m.Invoke(dorvoVio, m.GetParameters().Select(p => p.ParameterType == typeof(bool) ? (object)(parts.Length > 1 && bool.Parse(parts[1])) : null).ToArray());
            return true;
        }

        /// <summary>One answer to a CAD prompt, as the command line gives it.</summary>
        public static object Answer(vdDocument doc, string arg)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            double d;
            if (arg.StartsWith("T:")) return arg.Substring(2);
            if (arg.StartsWith("E:")) return doc.ActiveLayOut.Entities.Cast<vdFigure>().Where(f => !f.Deleted).ElementAt(int.Parse(arg.Substring(2), ci) - 1);
            if (arg.StartsWith("P:"))
            {
                PolyLine3D poly = new PolyLine3D();
                foreach (string pt in arg.Substring(2).Split(';'))
                {
                    gPoint g = (gPoint)Answer(doc, pt);
                    poly.Add(new Point3D(g.x, g.y, g.z));
                }
                return doc.FindFromHandle(CL_aldenorVDRAW.CreatePolyline3D(doc, poly, "0", 7, null), typeof(vdFigure));
            }
            string[] xyz = arg.Split(',');
            if (xyz.Length >= 2 && xyz.Length <= 3 && xyz.All(s => double.TryParse(s, NumberStyles.Float, ci, out d)))
                return new gPoint(double.Parse(xyz[0], ci), double.Parse(xyz[1], ci), xyz.Length > 2 ? double.Parse(xyz[2], ci) : 0.0);
            if (double.TryParse(arg, NumberStyles.Float, ci, out d)) return d;
            return arg;
        }
    }
}
