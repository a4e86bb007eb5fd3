using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// Общие сведения об этой сборке предоставляются следующим набором
// набора атрибутов. Измените значения этих атрибутов, чтобы изменить сведения,
// связанные со сборкой.
[assembly: AssemblyTitle("Инструмент ЭКО")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Northwind Instruments")]
[assembly: AssemblyProduct("Инструмент ЭКО")]
[assembly: AssemblyCopyright("Northwind Instruments © 2021")]
[assembly: AssemblyTrademark("11441")]
[assembly: AssemblyCulture("")]

// Параметр ComVisible со значением FALSE делает типы в сборке невидимыми
// для COM-компонентов.  Если требуется обратиться к типу в этой сборке через
// COM, задайте атрибуту ComVisible значение TRUE для этого типа.
[assembly: ComVisible(false)]

// Следующий GUID служит для идентификации библиотеки типов, если этот проект будет видимым для COM
[assembly: Guid("7e23e2ce-1b3a-47cd-8fb3-6375fb9a45c8")]

// Сведения о версии сборки состоят из следующих четырех значений:
//
//      Основной номер версии
//      Дополнительный номер версии
//      Номер сборки
//      Редакция
//
[assembly: AssemblyVersion("2.0.*")]
[assembly: AssemblyFileVersion("2.0.1.0")]

[assembly: InternalsVisibleTo("DustToolTest.Tests")]
