#region Using Directives

using System;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Resources;

#endregion

[assembly: CLSCompliant(false)]
[assembly: CompilationRelaxations(CompilationRelaxations.NoStringInterning)]

#region General Information

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.

[assembly: AssemblyCompany("TELDEVEL-SYSTEMS AG")]
[assembly: AssemblyProduct("Crystal Reference Engine")]
[assembly: AssemblyCopyright("Copyright (c) TELDEVEL-SYSTEMS AG 2011")]
[assembly: AssemblyTrademark("Crystal Reference Engine")]

[assembly: AssemblyCulture("")]

#endregion

#region Version Information

// The assembly version has following format :
//
// Major.Minor.Build.Revision
//
// You can specify all the values or you can default the Revision and Build Numbers 
// by using the '*' as shown below:

[assembly: AssemblyVersion(EvroLia.Internal.Constants.BUILD_VERSION)]
[assembly: AssemblyFileVersion(EvroLia.Internal.Constants.FILE_VERSION)]
#endregion
