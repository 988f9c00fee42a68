using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    public partial class FrmYalwaComCoSetting : Sunny.UI.UIEditForm
    {
    }
}
