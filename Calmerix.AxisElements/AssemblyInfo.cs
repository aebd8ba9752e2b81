using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;
using System.Windows;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("DiagramDesigner")]
[assembly: AssemblyDescription("MOTION COMPONENT LIBRARY - https://components.example/library/ ")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("OMRON")]
[assembly: AssemblyProduct("DiagramDesigner")]
[assembly: AssemblyCopyright("Copyright © 2016 OMRON")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//

[assembly: AssemblyVersion("1.40.2.1")]
