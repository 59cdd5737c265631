using System.Reflection;
using System.Runtime.InteropServices;

// 有关程序集的一般信息由以下特性集控制。
[assembly: AssemblyTitle("快捷音量控制")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Volume Controler Studio")]
[assembly: AssemblyProduct("Volume_Controler")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
