namespace TorroVan.Assets
{
}
