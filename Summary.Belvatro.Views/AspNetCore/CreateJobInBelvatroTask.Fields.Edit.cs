/*
 * Writes the edit-form HTML for the create-job task's view model in one pass. It starts with a
 * fieldset holding the client editor shape, then adds twelve fieldsets. Each of those wraps a div
 * whose id comes from a property shape and whose content is that shape displayed with a text box
 * bound to the matching value. Literal markup, id attributes and awaited DisplayAsync output are
 * written in call order, so the HTML follows exactly the sequence of calls below.
 */
#pragma warning disable 1591
#pragma warning disable 0414
#pragma warning disable 0219
#pragma warning disable 8019
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCore.Views_Items_CreateJobInBelvatroTask_Fields_Edit), @"mvc.1.0.view", @"/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml")]

namespace AspNetCore
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using System;
    using System.Threading.Tasks;
    /// <summary>
    /// These attributes pair the class with its .cshtml view and the shared _ViewImports file by
    /// SHA1 checksum, so a change to either source can be detected against this compiled class.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"cfc385621ab2d4363697ab87593b7d26ba78ca47", @"/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"1873bdfc35dcc21f09545a6adcd13f30d8358b74", @"/Views/_ViewImports.cshtml")]
    public class Views_Items_CreateJobInBelvatroTask_Fields_Edit : OrchardCore.DisplayManagement.Razor.RazorPage<Summary.Belvatro.Workflows.Task.Job.Create.CreateJobInBelvatroTaskViewModel>
    {
        #pragma warning disable 1998
        #line default
        #line hidden
        #nullable restore
        /// <summary>
        /// Writes straight to the page output as it runs rather than building and returning a
        /// string. Each await lets a shape render before the next literal is written, which keeps
        /// the markup in source order.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext names the offset and length of a span in the .cshtml source and
            // whether that span is literal text. Starting at offset 75 means the first 75 source
            // characters write nothing.
            BeginContext(75, 13, true);
            WriteLiteral("\r\n\r\n<fieldset>");
            EndContext();
            // The false flag marks this span as a C# expression, not literal text, because its
            // output comes from the awaited shape below.
            BeginContext(89, 41, false);
#line 3 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// The client editor shape is displayed on its own, with no text box, unlike every field that
// follows.
Write(await DisplayAsync(Model.BelvatroClientEditor));

#line default
#line hidden
            EndContext();
            BeginContext(130, 28, true);
            // Closes the client editor fieldset and leaves a div open without its closing bracket,
            // so the id attribute written next lands inside that tag.
            WriteLiteral("</fieldset>\r\n<fieldset><div");
            EndContext();
            // The prefix " id=\"" starts at offset 158 and is five characters long, so the value
            // begins at 163. That matches the WriteAttributeValue offset below, and 163 plus its
            // length of 38 gives 201, the suffix offset. The final 1 is the count of value parts.
            BeginWriteAttribute("id", " id=\"", 158, "\"", 201, 1);
#line 4 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// The empty prefix adds nothing before the value, and the false flag means the id text is
// HTML-encoded, not written raw.
WriteAttributeValue("", 163, Html.IdFor(m => m.JobIdProperty), 163, 38, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(202, 1, true);
            // Closes the div start tag only after EndWriteAttribute has emitted the closing quote
            // of the id.
            WriteLiteral(">");
            EndContext();
            BeginContext(204, 53, false);
#line 4 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// The text box is built by TextBoxFor first and passed as the second argument to DisplayAsync
// along with the property shape. The text box id comes from JobId while the div id comes from
// JobIdProperty, so the two elements get different ids.
Write(await DisplayAsync(Model.JobIdProperty, Html.TextBoxFor(m => m.JobId)));

#line default
#line hidden
            EndContext();
            BeginContext(259, 36, true);
            // The same literal closes one field's div and fieldset and opens the next div. Each
            // following block repeats this pattern of literal, id attribute, bracket and shape.
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 295, "\"", 339, 1);
#line 6 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// The id is taken from the shape property (ReferenceIdProperty), not from the bound value
// (ReferenceId). Renaming either property changes a different element's id.
WriteAttributeValue("", 300, Html.IdFor(m => m.ReferenceIdProperty), 300, 39, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(340, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(342, 60, false);
#line 6 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// If Model is null, this line throws before any of the later fieldsets are written, leaving the
// output cut off at this point.
Write(await DisplayAsync(Model.ReferenceIdProperty, Html.TextBoxFor(m => m.ReferenceId)));

#line default
#line hidden
            EndContext();
            BeginContext(402, 36, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 438, "\"", 479, 1);
#line 8 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
WriteAttributeValue("", 443, Html.IdFor(m => m.CategoryProperty), 443, 36, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(480, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(483, 51, false);
#line 8 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
Write(await DisplayAsync(Model.CategoryProperty, Html.TextBoxFor(m => m.Category)));

#line default
#line hidden
            EndContext();
            BeginContext(534, 34, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 570, "\"", 612, 1);
#line 10 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
WriteAttributeValue("", 575, Html.IdFor(m => m.DescriptionProperty), 575, 37, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(613, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(615, 56, false);
#line 10 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// Description is bound to a single-line text box like every other field here, so its value is
// edited on one line.
Write(await DisplayAsync(Model.DescriptionProperty, Html.TextBoxFor(m => m.Description)));

#line default
#line hidden
            EndContext();
            BeginContext(671, 36, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 707, "\"", 751, 1);
#line 12 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
WriteAttributeValue("", 712, Html.IdFor(m => m.ComponentsProperty), 712, 39, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(752, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(754, 60, false);
#line 12 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
Write(await DisplayAsync(Model.ComponentsProperty, Html.TextBoxFor(m => m.Components)));

#line default
#line hidden
            EndContext();
            BeginContext(814, 34, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 848, "\"", 892, 1);
#line 14 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
WriteAttributeValue("", 853, Html.IdFor(m => m.RepositoryProperty), 853, 39, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(893, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(895, 60, false);
#line 14 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
Write(await DisplayAsync(Model.RepositoryProperty, Html.TextBoxFor(m => m.Repository)));

#line default
#line hidden
            EndContext();
            BeginContext(955, 37, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 992, "\"", 1035, 1);
#line 16 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
WriteAttributeValue("", 997, Html.IdFor(m => m.DurationProperty), 997, 38, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1036, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(1038, 57, false);
#line 16 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// Duration is bound through TextBoxFor the same way as the text fields, so its value is written
// into the input as text.
Write(await DisplayAsync(Model.DurationProperty, Html.TextBoxFor(m => m.Duration)));

#line default
#line hidden
            EndContext();
            BeginContext(1097, 36, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1133, "\"", 1174, 1);
#line 18 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
WriteAttributeValue("", 1138, Html.IdFor(m => m.LanguageProperty), 1138, 36, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1175, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(1177, 53, false);
#line 18 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
Write(await DisplayAsync(Model.LanguageProperty, Html.TextBoxFor(m => m.Language)));

#line default
#line hidden
            EndContext();
            BeginContext(1230, 33, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1263, "\"", 1311, 1);
#line 20 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// The wider source span here (offset 1268, length 43) comes from the longer property name. The
// prefix offset of 1263 plus five again gives 1268.
WriteAttributeValue("", 1268, Html.IdFor(m => m.KindAbbreviatedLabelProperty), 1268, 43, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1312, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(1315, 75, false);
#line 20 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// Same pattern as the other fields, with KindAbbreviatedLabel bound to the text box and
// KindAbbreviatedLabelProperty supplying the shape.
Write(await DisplayAsync(Model.KindAbbreviatedLabelProperty, Html.TextBoxFor(m => m.KindAbbreviatedLabel)));

#line default
#line hidden
            EndContext();
            BeginContext(1390, 39, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1429, "\"", 1474, 1);
#line 22 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
WriteAttributeValue("", 1434, Html.IdFor(m => m.KindChosenLabelProperty), 1434, 40, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1475, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(1477, 72, false);
#line 22 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
Write(await DisplayAsync(Model.KindChosenLabelProperty, Html.TextBoxFor(m => m.KindChosenLabel)));

#line default
#line hidden
            EndContext();
            BeginContext(1549, 39, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1588, "\"", 1631, 1);
#line 24 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
WriteAttributeValue("", 1593, Html.IdFor(m => m.KindControllerProperty), 1593, 38, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1632, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(1634, 62, false);
#line 24 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// The KindController value is edited as plain text, and the shape decides how the text box is
// presented around it.
Write(await DisplayAsync(Model.KindControllerProperty, Html.TextBoxFor(m => m.KindController)));

#line default
#line hidden
            EndContext();
            BeginContext(1696, 39, true);
            WriteLiteral("</div></fieldset>\r\n<fieldset><div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1735, "\"", 1775, 1);
#line 26 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
WriteAttributeValue("", 1740, Html.IdFor(m => m.KindIndexProperty), 1740, 35, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1776, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(1778, 56, false);
#line 26 "/Views/Items/CreateJobInBelvatroTask.Fields.Edit.cshtml"
// KindIndex is the last field. Adding a field after it means inserting another block of literal,
// id attribute, bracket and shape before the final literal.
Write(await DisplayAsync(Model.KindIndexProperty, Html.TextBoxFor(m => m.KindIndex)));

#line default
#line hidden
            EndContext();
            BeginContext(1834, 19, true);
            // Closes the last div and fieldset. Without it, the KindIndex block would leave both
            // elements open.
            WriteLiteral("</div></fieldset>\r\n");
            EndContext();
        }
    }
}
#pragma warning restore 1591
