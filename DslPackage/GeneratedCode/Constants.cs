namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    using System;
    using System.ComponentModel.Design;
	using Microsoft.VisualStudio.Modeling;

    /// <summary>
    /// ViewModelDiagram visual designer constants
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Visual designer file extension
        /// </summary>
        public const string DesignerFileExtension = @"vmcd";

        /// <summary>
        /// Visual designer product name.
        /// The value of this constant must match the value of the Name attribute of the HostProduct element
        /// in the Package.tt file, which is in the Local directory.
        /// For more information: 
        /// http://msdn.microsoft.com/en-us/library/bb126439.aspx
        /// http://msdn.microsoft.com/en-us/library/bb126446.aspx
        /// </summary>
        public const string ProductName = @"ViewModelDiagram";

        /// <summary>
        /// Visual designer company name.
        /// The value of this constant must match the value of the Name attribute of the HostCompany element
        /// in the Package.tt file, which is in the Local directory.
        /// For more information: 
        /// http://msdn.microsoft.com/en-us/library/bb126439.aspx
        /// http://msdn.microsoft.com/en-us/library/bb126446.aspx
        /// </summary>
        public const string CompanyName = @"Elvelio";

        /// <summary>
        /// Visual designer product version.
        /// The value of this constant must match the value of the Version attribute of the HostProduct element
        /// in the Package.tt file, which is in the Local directory.
        /// For more information: 
        /// http://msdn.microsoft.com/en-us/library/bb126439.aspx
        /// http://msdn.microsoft.com/en-us/library/bb126446.aspx
        /// </summary>
        public const string ProductVersion = @"1.1.4.0";

        /// <summary>
        /// ViewModelDiagram visual designer package constants
        /// </summary>
        public const string ViewModelDiagramPackageId = @"3a7b8ce5-fa1f-44be-90aa-5fca65c01f42";
        /// <summary>
        /// ViewModelDiagramEditorFactory carries this GUID in its Guid attribute. CreateDocData
        /// hands that GUID to every doc data, so changing it changes the editor identity stored
        /// with each document.
        /// </summary>
        public const string ViewModelDiagramEditorFactoryId = @"486ec81f-da30-4f4e-8e84-297e5c6bd57a";
        public const string DefaultDiagramExtension = @".diagram";
        public const string ViewModelDiagramModelExplorerToolWindowId = @"42254013-ca34-4964-aec3-d373d836aaf3";

        /// <summary>
        /// ViewModelDiagram visual designer command set constants
        /// </summary>
        public const string ViewModelDiagramCommandSetId = @"575de72d-6c48-4de7-9e74-6e014bc2d0de";
        /// <summary>
        /// A CommandID is the pair of set GUID and numeric id. Ids in this set must stay unique,
        /// and the menu definitions must use the same pairs.
        /// </summary>
        public static readonly CommandID ViewModelDiagramDiagramMenu = new CommandID(new Guid(ViewModelDiagramCommandSetId), 0x00010000);
        /// <summary>
        /// The explorer returns this id as its default context menu. Keep it distinct from
        /// 0x00010000.
        /// </summary>
        public static readonly CommandID ViewModelDiagramExplorerMenu = new CommandID(new Guid(ViewModelDiagramCommandSetId), 0x00010001);
        /// <summary>
        /// The Guid parse runs during static initialisation. A malformed set id makes the first use
        /// of Constants throw a TypeInitializationException.
        /// </summary>
        public static readonly CommandID ViewViewModelDiagramExplorerCommand = new CommandID(new Guid(ViewModelDiagramCommandSetId), 0x1);
    }
}
