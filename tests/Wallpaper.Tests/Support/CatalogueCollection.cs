using Xunit;

namespace Wallpaper.Tests.Support
{
    /// <summary>
    /// Test classes that read the catalogue run one after another with one catalogue server: the
    /// server's address is a process-wide environment variable.
    /// </summary>
    [CollectionDefinition("Catalogue")]
    public class CatalogueCollection : ICollectionFixture<CatalogueServer>
    {
    }
}
