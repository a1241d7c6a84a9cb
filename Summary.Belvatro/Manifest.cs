using OrchardCore.Modules.Manifest;
using Summary.Belvatro;

[assembly: Module(
    Name = Belvatro.Localize.SubjectOfBelvatro,
    Description = Belvatro.Localize.DescriptionOfBelvatro,
    Category = Belvatro.Public.Category
)]

[assembly: Feature(
    Id = Belvatro.Features.Belvatro,
    Name = Belvatro.Localize.SubjectOfBelvatro,
    Description = Belvatro.Localize.DescriptionOfBelvatro,
    Category = Belvatro.Public.Category
)]

[assembly: Feature(
    Id = Belvatro.Features.ExtractJobDetailsBy,
    Name = Belvatro.Localize.SubjectOfExtractJobDetailsBy,
    Description = Belvatro.Localize.DescriptionOfExtractJobDetailsBy,
    Dependencies = new[] { Belvatro.Features.Belvatro },
    Category = Belvatro.Public.Category
)]

[assembly: Feature(
    Id = Belvatro.Features.CreateJob,
    Name = Belvatro.Localize.SubjectOfCreateJob,
    Description = Belvatro.Localize.DescriptionOfCreateJob,
    Dependencies = new[] { Belvatro.Features.Belvatro },
    Category = Belvatro.Public.Category
)]

[assembly: Feature(
    Id = Belvatro.Features.CreateInvoice,
    Name = Belvatro.Localize.SubjectOfCreateInovoice,
    Description = Belvatro.Localize.DescriptionOfCreateInvoice,
    Dependencies = new[] { Belvatro.Features.Belvatro },
    Category = Belvatro.Public.Category
)]
