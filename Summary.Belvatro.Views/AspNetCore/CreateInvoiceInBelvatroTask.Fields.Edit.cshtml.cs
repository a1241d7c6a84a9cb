/*
 * Renders the edit fields view for a CreateInvoiceInBelvatroTaskViewModel and contributes client
 * script through a "Scripts" section rather than inline markup. WriteScriptsSectionAsync writes
 * surrounding line breaks and registers the section body, which the layout emits later wherever it
 * renders that section. The script defines a browser function that turns the expression and
 * message inputs of a condition picker form into Liquid-mode CodeMirror editors. An IShapeFactory
 * is injected through a property and is not used in the shown body.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCore.Views_Items_CreateInvoiceInBelvatroTask_Fields_Edit), @"mvc.1.0.view", @"/Views/Items/CreateInvoiceInBelvatroTask.Fields.Edit.cshtml")]

namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.Extensions.Primitives;
    using OrchardCore.DisplayManagement;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.AspNetCore.Http.Extensions;
    using Microsoft.Extensions.Options;
    using Microsoft.AspNetCore.Mvc.Razor;
    using OrchardCore.DisplayManagement.Razor;
    using OrchardCore;
    #line default

#line default
#line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text.Encodings.Web;
    using global::System.Threading.Tasks;

    using global::Microsoft.AspNetCore.Builder;
    using global::Microsoft.AspNetCore.Hosting;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Routing;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Localization;
    using global::Microsoft.AspNetCore.Mvc.ModelBinding;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.Extensions.Configuration;
    using OrchardCore;
    using OrchardCore.DisplayManagement;
    using OrchardCore.DisplayManagement.ModelBinding;
    
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"133f0a4dbfcf76ac31241bbb62a886feb7888efc", @"/Views/Items/CreateInvoiceInBelvatroTask.Fields.Edit.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"1873bdfc35dcc21f09545a6adcd13f30d8358b74", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Items_CreateInvoiceInBelvatroTask_Fields_Edit : OrchardCore.DisplayManagement.Razor.RazorPage<Summary.Belvatro.Workflows.Task.Invoice.Create.CreateInvoiceInBelvatroTaskViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes a line break, registers the Scripts section, then writes another line break; the
        /// 1998 suppression around it covers async lambdas that contain no await.
        /// </summary>
        private async global::System.Threading.Tasks.Task WriteScriptsSectionAsync()
        {
            // Each BeginContext and EndContext pair brackets one literal write, passing its
            // position and length in the view source and marking it as literal text.
            BeginContext(135, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            // The lambda is stored rather than run here, so its script reaches the page only when
            // the layout renders "Scripts"; a layout without that section never outputs it.
            DefineSection("Scripts", async() => {
                BeginContext(146, 242, true);
                // The identifier built from the element's id scopes the hint selectors to that one
                // form, so any edit in either editor clears both hints there and leaves other
                // picker forms untouched.
                WriteLiteral(@"
    <script type=""text/javascript"">
        function whenConditionPickerFormLoaded(el) {
            var identifier = ""#"" + el.attr(""id"");
            $(""#expression"", el).codemirror({ mode: { name: ""liquid"", globalVars: true }, onChange: function () {
                    $(identifier + "" .condition-expression-hint"").html("""");
                    $(identifier + "" .message-expression-hint"").html("""");
                } });
            $(""#message"", el).codemirror({ mode: { name: ""liquid"", globalVars: true }, onChange: function () {
                    $(identifier + "" .condition-expression-hint"").html("""");
                    $(identifier + "" .message-expression-hint"").html("""");
                } });
        }
    </script>
");
                EndContext();
            }
            );
            BeginContext(392, 4, true);
            WriteLiteral("\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Filled by the Razor inject mechanism before the page renders, so it is set whenever page
        /// code runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IShapeFactory shapeFactory { get; set; }
    }
}
#pragma warning restore 1591
