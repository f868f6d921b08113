using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("DragonChat")]
[assembly: AssemblyDescription("Buzzen.com Client")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Jane Roe")]
[assembly: AssemblyProduct("DragonChat")]
[assembly: AssemblyCopyright("Copyright © Jane Roe 2007")]
[assembly: AssemblyTrademark("DragonChat™")]
[assembly: AssemblyCulture("")]

[assembly: ThemeInfo(
    ResourceDictionaryLocation.None, //where theme specific resource dictionaries are located
    //(used if a resource is not found in the page, 
    // or application resource dictionaries)
    ResourceDictionaryLocation.SourceAssembly //where the generic resource dictionary is located
    //(used if a resource is not found in the page, 
    // app, or any theme specific resource dictionaries)
    )]


// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.0.0.0")]
