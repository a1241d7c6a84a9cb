/*
 * Holds the create-job editor's values as plain strings, plus shapes for the form. ASP.NET Core
 * model binding fills the settable properties by name from the posted form, so each property's
 * name is the name of the form field it reads.
 */
using OrchardCore.DisplayManagement;

namespace Summary.Belvatro.Workflows.Task.Job.Create
{
    /// <summary>
    /// Editor model of the create step: the driver's fields, then the fields of the compiled edit
    /// view that the driver does not use, and the shapes that view displays around them.
    /// </summary>
    public class CreateJobInBelvatroTaskViewModel : BaseTaskActivityViewModel
    {
        /// <summary>
        /// Under ASP.NET Core's default model binding, a field left empty on the form binds as
        /// null, not as an empty string.
        /// </summary>
        public string GroupNumber { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Called Name here, while the task's matching property is JobName.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }
        public string DiscountLevel { get; set; }
        public string Telphone { get; set; }
        public string Email { get; set; }
        public string Web { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Address { get; set; }
        public string Country { get; set; }
        public string ZipCode { get; set; }
        public string TaxCode { get; set; }
        public string Tlx { get; set; }
        public string Title { get; set; }
        public string Mobile { get; set; }
        public string BankNumber { get; set; }
        public string DefaultDiscountPercent { get; set; }
        public string Message { get; set; }
        public string CityCode { get; set; }
        public string AccountTypeForTax { get; set; }
        public string AccountTypeLaw { get; set; }
        public string MeliCode { get; set; }
        public string TaxCityCode { get; set; }
        public string NationalId { get; set; }
        /// <summary>
        /// Prefix of the keys the created job's GuId, JobNo and JobName are written under.
        /// </summary>
        public string Output { get; set; }

        /// <summary>
        /// CreateJobInBelvatroTask has no property with any of these names, so nothing the task
        /// runs reads them.
        /// </summary>
        public string JobId { get; set; }
        public string ReferenceId { get; set; }
        public string Category { get; set; }
        public string Components { get; set; }
        public string Repository { get; set; }
        public string Duration { get; set; }
        public string Language { get; set; }
        public string KindAbbreviatedLabel { get; set; }
        public string KindChosenLabel { get; set; }
        public string KindController { get; set; }
        public string KindIndex { get; set; }

        /// <summary>
        /// Unlike the strings above, these carry shapes for the view to render rather than field
        /// values.
        /// </summary>
        public IShape BelvatroClientEditor { get; set; }
        public IShape JobIdProperty { get; set; }
        public IShape ReferenceIdProperty { get; set; }
        public IShape CategoryProperty { get; set; }
        public IShape DescriptionProperty { get; set; }
        public IShape ComponentsProperty { get; set; }
        public IShape RepositoryProperty { get; set; }
        public IShape DurationProperty { get; set; }
        public IShape LanguageProperty { get; set; }
        public IShape KindAbbreviatedLabelProperty { get; set; }
        public IShape KindChosenLabelProperty { get; set; }
        public IShape KindControllerProperty { get; set; }
        public IShape KindIndexProperty { get; set; }
    }
}
