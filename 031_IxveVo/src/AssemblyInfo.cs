using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;


[assembly: AssemblyTitle("OpenVDF common interface code wrappers, EOL 30 September 2023")]
[assembly: AssemblyCompany("Contoso Drafting")]
[assembly: AssemblyProduct("IxreNia")]
[assembly: AssemblyCopyright("")]
#if PRO
[assembly: AssemblyConfiguration("Pro - Released")]
#endif
#if PROCLIENT
[assembly: AssemblyConfiguration("ProClient - Released")]
#endif
#if STANDALONE
[assembly: AssemblyConfiguration("Standalone - Released")]
#endif
		// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.

[assembly: ComVisible(true)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
#if PRO
[assembly: Guid("8B18BA4E-3ADF-4037-A240-E92993556D9C")]      // #1       Pro - Relased 
#endif
#if PROCLIENT
[assembly: Guid("6C44B9BC-9ABC-4021-ACE5-B6FE78507512")]	// #1 ProClient - Released
#endif
#if STANDALONE
[assembly: Guid("DE0BC5B9-E35D-407C-A975-E8EE30B56166")]	// #1 Standalone - Released
#endif


#if PRO
[assembly: AssemblyDescription("VectorDraw5 Pro Activex Comp")]
[assembly: AssemblyDefaultAlias("VectorDraw5Pro")]
[assembly: AssemblyTrademark("2014 @Contoso Drafting")]
#endif

#if PROCLIENT
[assembly: AssemblyDescription("VectorDraw5 ProClient Activex Comp")]
[assembly: AssemblyDefaultAlias("VectorDraw5Peclient")]
#endif

#if STANDALONE
[assembly: AssemblyDescription("VectorDraw5 Standalone Activex Comp")]
[assembly: AssemblyDefaultAlias("VectorDraw5Standalone")]
#endif
