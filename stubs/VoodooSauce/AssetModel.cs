// Stand-in for VoodooSauce's cross-promo asset model; the game only passes it on.
namespace Voodoo.Sauce.Internal.CrossPromo.Models
{
    public class AssetModel
    {
    }
}
