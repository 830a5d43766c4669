/*
 * Custom tool that ignores the input file's text, runs the embedded vmcd template through the
 * text-templating host, and returns the output without its first three bytes.
 */
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram {
    using System;
    using System.IO;
    using System.Text;
    using System.Runtime.InteropServices;
    using Elvelio.MvvmLight.Tools.ViewModelDiagram.CustomCode.CodeGeneration;
    
    
    [Guid("EE55ED30-88FE-4AE1-8487-73F5324DBF95")]
    public class CodeGenerator : Microsoft.VisualStudio.TextTemplating.VSHost.TemplatedCodeGenerator {
        
        protected override byte[] GenerateCode(string inputFileName, string inputFileContent) {
            inputFileContent = Encoding.UTF8.GetString(CodeGenerationResource.vmcd);
            FileInfo info = new FileInfo(inputFileName);
            // Points the template at the real item: for an inputFileName of Proj\Main.vmcd,
            // info.Name is Main.vmcd.
            inputFileContent = inputFileContent.Replace("$safeitemname$.vmcd", info.Name);
            byte[] result = base.GenerateCode(inputFileName, inputFileContent);
            // Three is the size of a UTF-8 preamble, so the output is three bytes shorter than the
            // base result; for example, 1003 bytes become 1000.
            byte[] withoutPreamble = new byte[result.Length - 3];
            Array.Copy(result, 3, withoutPreamble, 0, result.Length - 3);
            return withoutPreamble;
        }
    }
}
