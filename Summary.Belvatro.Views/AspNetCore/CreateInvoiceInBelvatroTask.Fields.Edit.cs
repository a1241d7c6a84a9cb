/*
 * Renders an edit form whose inputs are bound to CreateInvoiceInBelvatroTaskViewModel.
 * ExecuteAsync first writes plain MVC inputs for the output prefix, server, database name,
 * database user, password, account and job-costing numbers. Each of those labels is tied to its
 * input through Html.IdFor. It then starts a fixed chain of section methods: CollapseSection,
 * ProductItemSection, OutputSection and PageOptionSection. Each writes its fields as Orchard Core
 * TextField shapes and then awaits the next, so every section lands inside the first fieldset
 * before ExecuteAsync closes it. All parts write to one shared page output in call order, so
 * moving a call moves those fields on the page.
 */
namespace AspNetCore
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Rendering;

    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"133f0a4dbfcf76ac31241bbb62a886feb7888efc", @"/Views/Items/CreateInvoiceInBelvatroTask.Fields.Edit.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"1873bdfc35dcc21f09545a6adcd13f30d8358b74", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Items_CreateInvoiceInBelvatroTask_Fields_Edit : global::OrchardCore.DisplayManagement.Razor.RazorPage<Summary.Belvatro.Workflows.Task.Invoice.Create.CreateInvoiceInBelvatroTaskViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole editor in one pass. Every Write and WriteLiteral appends to the same
        /// output, so the order of calls here and in the chained sections is the order of the
        /// markup the browser receives.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // Awaited before any markup, so whatever this call writes comes ahead of the opening
            // fieldset.
            await WriteScriptsSectionAsync();

            // WriteLiteral emits its text unencoded, so these fragments must already be valid
            // HTML. Write HTML-encodes plain strings and passes HTML content objects through as
            // they are.
            WriteLiteral("\r\n<fieldset>\r\n    <div class=\"form-group\">\r\n        <label for=\"");
                      // IdFor yields the same id that TextBoxFor gives the input for this
                      // property, which is what makes the label's for attribute point at that
                      // input. Both calls must use the same expression or the link breaks.
                      Write(Html.IdFor(m => m.OutputDocument));
            // This label text is written as a literal, not through T, so it is never localized.
            // The same applies to the label before JobCostingNumber.
            WriteLiteral("\">پیشوند متغیرهای خروجی</label>\r\n        <span>");
        // T looks the text up as a localization key. When no translation exists the key itself is
        // shown, so the Persian text is also what appears by default.
        Write(T["پیشوند متغیرهایی که نتیجه عملیات در آن قرار میگیرند"]);
            WriteLiteral("</span>\r\n        ");
   // TextBoxFor names the input after the model property, so the posted value binds back to
   // OutputDocument. The anonymous object becomes HTML attributes; @class is needed because class is
   // a C# keyword.
   Write(Html.TextBoxFor(m => m.OutputDocument, new
   {
       @class = "form-control",
       placeholder = T["پیشوند متغیرهای خروجی"]
   }));
            WriteLiteral("\r\n    </div>\r\n    <hr />\r\n    <div class=\"form-group\">\r\n        <label for=\"");
                      Write(Html.IdFor(m => m.Server));
            WriteLiteral("\">");
                 Write(T["نام سرور"]);
            WriteLiteral("</label>\r\n        <span>");
        Write(T["آدرس سرور"]);
            WriteLiteral("</span>\r\n        ");
   // Server, DbName and DbUserName repeat the OutputDocument pattern: an IdFor for the label, a
   // hint span, then a bound text box whose placeholder is a localized string.
   Write(Html.TextBoxFor(m => m.Server, new
   {
       @class = "form-control",
       placeholder = T["نام سرور"]
   }));
            WriteLiteral("\r\n    </div>\r\n    <div class=\"form-group\">\r\n        <label for=\"");
                      Write(Html.IdFor(m => m.DbName));
            WriteLiteral("\">");
                           Write(T["نام پایگاه داده پیشفرض"]);
            WriteLiteral("</label>\r\n        <span>");
        Write(T["نام پایگاه داده پیشفرض"]);
            WriteLiteral("</span>\r\n        ");
   Write(Html.TextBoxFor(m => m.DbName, new
   {
       @class = "form-control",
       placeholder = T["نام پایگاه داده پیشفرض"]
   }));
            WriteLiteral("\r\n    </div>\r\n    <div class=\"form-group\">\r\n        <label for=\"");
                      Write(Html.IdFor(m => m.DbUserName));
            WriteLiteral("\">");
                               Write(T["نام کاربری پایگاه داده"]);
            WriteLiteral("</label>\r\n        <span>");
        Write(T["نام کاربری پایگاه داده"]);
            WriteLiteral("</span>\r\n        ");
   Write(Html.TextBoxFor(m => m.DbUserName, new
   {
       @class = "form-control",
       placeholder = T["نام کاربری پایگاه داده"]
   }));
            WriteLiteral("\r\n    </div>\r\n    <div class=\"form-group\">\r\n        <label for=\"");
                      Write(Html.IdFor(m => m.DbUserPassword));
            WriteLiteral("\">");
                         Write(T["گذروازه"]);
            WriteLiteral("</label>\r\n        <span>");
        Write(T["گذروازه پایگاه دادع"]);
            WriteLiteral("</span>\r\n        ");
   // A password box masks the stored password; its value is kept so that saving the editor keeps it.
   Write(Html.PasswordFor(m => m.DbUserPassword, new
   {
       @class = "form-control",
       placeholder = T["گذروازه"],
       value = Model.DbUserPassword
   }));
            WriteLiteral("\r\n    </div>\r\n    <div class=\"form-group\">\r\n        <label for=\"");
                      // AccountNumber and JobCostingNumber are the last plain bound inputs. After
                      // them the form switches to shape-based fields.
                      Write(Html.IdFor(m => m.AccountNumber));
            WriteLiteral("\">");
                             Write(T["شماره"]);
            WriteLiteral("</label>\r\n        <span>");
        Write(T["شماره حسات مرتبط با خطوط سند"]);
            WriteLiteral("</span>\r\n        ");
   Write(Html.TextBoxFor(m => m.AccountNumber, new
   {
       @class = "form-control",
       placeholder = T["شماره"]
   }));
            WriteLiteral("\r\n    </div>\r\n    <div class=\"form-group\">\r\n        <label for=\"");
                      Write(Html.IdFor(m => m.JobCostingNumber));
            WriteLiteral("\">شماره تفصیلی</label>\r\n        <span>");
        Write(T["شماره تفصیلی مرتبط با خطوط سند"]);
            WriteLiteral("</span>\r\n        ");
   Write(Html.TextBoxFor(m => m.JobCostingNumber, new
   {
       @class = "form-control",
       placeholder = T["شماره تفصیلی مرتبط با خطوط سند"]
   }));
            // Closes the last form-group div but leaves the fieldset open, because the chained
            // sections write into it.
            WriteLiteral("\r\n    </div>\r\n\r\n");
         // A local function that only awaits the delegate it is given. Each section method
         // declares its own copy under the same name, which compiles because a local function is
         // scoped to its enclosing method.
         async Task RenderContentAsync(Func<Task> renderContent) {
             await renderContent();
             }
            WriteLiteral("    ");
// Starts the chain. Each link awaits the next before returning, so this await completes only after
// PageOptionSection has written its markup.
await RenderContentAsync(CollapseSection);
            // Closes the first fieldset only after the whole chain has run. The next two fieldsets
            // are fixed markup. The textarea's name and id are set by hand and its text is a
            // literal, so it shows no model value. The last fieldset holds a label and a hint with
            // no input.
            WriteLiteral(@"
</fieldset>
<fieldset>
    <div class=""form-group"">
        <label for=""DelimitedProductItem"">کالاها</label>
        <span>کالاها</span>
        <textarea rows=""4"" name=""DelimitedProductItem"" id=""DelimitedProductItem"" class=""form-control"">{{ ""{""}}}{{ ""{""}}}{{ ""{""}}}{{ ""{""}}}{{ ""{""}}}</textarea>
    </div>
</fieldset>
<fieldset>
    <div class=""form-group"">
        <label for="""">افزودن کالا به فاکتور</label>
        <span>کالای جدید به فاکتور فروش اضافه می کند</span>
        
    </div>
</fieldset>

");
        }
        #pragma warning restore 1998

    /// <summary>
    /// First link of the chain: writes the token and date fields, then hands off to
    /// ProductItemSection.
    /// </summary>
    async Task CollapseSection()
    {
            // These two literals back to back leave an empty form-group div before the first shape
            // field.
            WriteLiteral("        <div class=\"form-group\">\r\n            ");
            WriteLiteral("\r\n        </div>\r\n        <div class=\"form-group\">\r\n            ");
       // New.TextField builds a shape from the named arguments and DisplayAsync renders it to HTML
       // content, each awaited in turn. nameof ties Name to the model property, so renaming the
       // property renames what the shape receives. DefaultValue carries the current model value
       // into the field.
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.ApiAddress),
            Title: T["توکن"],
            Description: T["توکت احرازهویت برای انجام عملیات"],
            DefaultValue: Model.ApiAddress
            )));
            WriteLiteral("        </div>\r\n\r\n\r\n        <div class=\"form-group\">\r\n            ");
       // Date and PayDue follow the same shape pattern, with the title text reused as the
       // description.
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.Date),
            Title: T["تاریخ"],
            Description: T["تاریخ"],
            DefaultValue: Model.Date
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.PayDue),
            Title: T["تاریخ سررسید"],
            Description: T["تاریخ سررسید"],
            DefaultValue: Model.PayDue
            )));
            WriteLiteral("        </div>\r\n\r\n");
         async Task RenderContentAsync(Func<Task> renderContent) {
         await renderContent();
         }
            // Hands off only after this method's own fields are written, so the ApiAddress, Date
            // and PayDue fields always come before the product fields on the page.
            await RenderContentAsync(ProductItemSection);
    }

    /// <summary>
    /// Second link of the chain. Writes TypeOfActivity, Type, GeneralReference, Number, UserName,
    /// Bijak, the Product*DetailsInfo fields and the invoice item settings, then passes control to
    /// OutputSection.
    /// </summary>
    async Task ProductItemSection()
    {
            WriteLiteral("        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.TypeOfActivity),
            Title: T["نوع فعالیت"],
            Description: T["نوع فعالیت"],
            DefaultValue: Model.TypeOfActivity
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.Type),
            Title: T["نوع فاکتور"],
            Description: T["نوع فاکتور"],
            DefaultValue: Model.Type
            )));
            WriteLiteral("        </div>\r\n\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.GeneralReference),
            Title: T["رفرنس فاکتور"],
            Description: T["رفرنس فاکتور"],
            DefaultValue: Model.GeneralReference
            )));
            WriteLiteral("        </div>\r\n\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.Number),
            Title: T["بیجک"],
            Description: T["بیجک"],
            DefaultValue: Model.Number
            )));
            WriteLiteral("        </div>\r\n\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.UserName),
            Title: T["نام کاربری"],
            Description: T["نام کاربری"],
            DefaultValue: Model.UserName
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.Bijak),
            Title: T["بیجک"],
            Description: T["بیجک"],
            DefaultValue: Model.Bijak
            )));
            WriteLiteral("        </div>\r\n\r\n        <div class=\"form-group\">\r\n            ");
       // The Product*DetailsInfo fields follow one another, each with its Title and Description
       // set to the same localized key.
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.ProductStockNumberDetailsInfo),
            Title: T["شماره انبار"],
            Description: T["شماره انبار"],
            DefaultValue: Model.ProductStockNumberDetailsInfo
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.ProductCodeDetailsInfo),
            Title: T["عنوان پارامتر کلید محصول"],
            Description: T["عنوان پارامتر کلید محصول"],
            DefaultValue: Model.ProductCodeDetailsInfo
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.ProductFewDetailsInfo),
            Title: T["عنوان پارامتر تعداد"],
            Description: T["عنوان پارامتر تعداد"],
            DefaultValue: Model.ProductFewDetailsInfo
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.ProductPriceDetailsInfo),
            Title: T["عنوان پارامتر قیمت"],
            Description: T["عنوان پارامتر قیمت"],
            DefaultValue: Model.ProductPriceDetailsInfo
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.ProductDiscountDetailsInfo),
            Title: T["عنوان پارامتر تخفیف"],
            Description: T["عنوان پارامتر تخفیف"],
            DefaultValue: Model.ProductDiscountDetailsInfo
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       // InvoiceItemFormat and InvoiceItemCount are edited as free text here. Nothing in this form
       // restricts their shape or range.
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.InvoiceItemFormat),
            Title: T["فرمت پارامتر قلم کالا"],
            Description: T["فرمت پارامتر قلم کالا"],
            DefaultValue: Model.InvoiceItemFormat
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.InvoiceItemCount),
            Title: T["تعداد قلم کالا"],
            Description: T["تعداد قلم کالا"],
            DefaultValue: Model.InvoiceItemCount
            )));
            WriteLiteral("        </div>\r\n\r\n\r\n");
         async Task RenderContentAsync(Func<Task> renderContent) {
         await renderContent();
         }
        // Hands off to OutputSection once every product field has been written.
        await RenderContentAsync(OutputSection);
    }

    /// <summary>
    /// Third link of the chain. Writes OutputInvoice, Amount, AccountNumberBedehkar,
    /// JobCostingNumberBedehkar and DocumentDescription, then calls PageOptionSection.
    /// </summary>
    async Task OutputSection()
    {
            WriteLiteral("        <div class=\"form-group\">\r\n            ");
       // The invoice's output prefix; the text box at the top of the form holds the voucher's.
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.OutputInvoice),
            Title: T["پیشوند متغیرهای خروجی فاکتور"],
            Description: T["پیشوند متغیرهای خروجی فاکتور"],
            DefaultValue: Model.OutputInvoice
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.Amount),
            Title: T["مقدار رسید پرداختی"],
            Description: T["مقدار رسید پرداختی"],
            DefaultValue: Model.Amount
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.AccountNumberBedehkar),
            Title: T["شماره حسابد بدهکار رسید"],
            Description: T["شماره حسابد بدهکار رسید"],
            DefaultValue: Model.AccountNumberBedehkar
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.JobCostingNumberBedehkar),
            Title: T["شماره تفصیلی بدهکار رسید"],
            Description: T["شماره تفصیلی بدهکار رسید"],
            DefaultValue: Model.JobCostingNumberBedehkar
            )));
            WriteLiteral("        </div>\r\n        <div class=\"form-group\">\r\n            ");
       Write(await DisplayAsync(await New.TextField(
            Name: nameof(Model.DocumentDescription),
            Title: T["توضیحات سند"],
            Description: T["توضیحات سند"],
            DefaultValue: Model.DocumentDescription
            )));
            WriteLiteral("        </div>\r\n");
         async Task RenderContentAsync(Func<Task> renderContent) {
         await renderContent();
         }
            // Last hand-off. After PageOptionSection returns, the awaits unwind back through each
            // section to ExecuteAsync, which then closes the fieldset.
            await RenderContentAsync(PageOptionSection);
    }

    /// <summary>
    /// End of the chain. It calls no further section and writes only an empty form-group div, so
    /// anything added here appears last inside the first fieldset, just before it closes.
    /// </summary>
    async Task PageOptionSection()
    {
            WriteLiteral("        <div class=\"form-group\">\r\n            ");
            WriteLiteral("\r\n        </div>\r\n");
    }
    }
}
