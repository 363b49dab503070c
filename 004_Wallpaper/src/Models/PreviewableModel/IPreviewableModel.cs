using System.Threading.Tasks;

namespace Wallpaper.Models.PreviewableModel
{
    /// <summary>
    /// An item of a preview page that the user can apply.
    /// </summary>
    public interface IPreviewableModel
    {
        Task Use();
    }
}
