using OrchardCore.Modules.Manifest;
using Summary.IPPanel;

[assembly: Module(
    Name = IPPanel.Localize.SubjectOfIPPanel,
    Description = IPPanel.Localize.DescriptionOfIPPanel,
    Category = IPPanel.Public.Category
)]

[assembly: Feature(
    Id = IPPanel.Features.IPPanel,
    Name = IPPanel.Localize.SubjectOfIPPanel,
    Description = IPPanel.Localize.DescriptionOfIPPanel,
    Category = IPPanel.Public.Category
)]

[assembly: Feature(
    Id = IPPanel.Features.SendMessage,
    Name = IPPanel.Localize.SubjectOfSendMessage,
    Description = IPPanel.Localize.DescriptionOfSendMessage,
    Dependencies = new[] { IPPanel.Features.IPPanel },
    Category = IPPanel.Public.Category
)]

[assembly: Feature(
    Id = IPPanel.Features.GetCredit,
    Name = IPPanel.Localize.SubjectOfGetCredit,
    Description = IPPanel.Localize.DescriptionOfGetCredit,
    Dependencies = new[] { IPPanel.Features.IPPanel },
    Category = IPPanel.Public.Category
)]

[assembly: Feature(
    Id = IPPanel.Features.GetMessageDetailsBy,
    Name = IPPanel.Localize.SubjectOfGetMessageDetailsBy,
    Description = IPPanel.Localize.DescriptionOfGetMessageDetailsBy,
    Dependencies = new[] { IPPanel.Features.IPPanel },
    Category = IPPanel.Public.Category
)]
