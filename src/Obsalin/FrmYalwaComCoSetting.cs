/*
 * Shows a PropertyGrid over a JSON round-trip copy of the given settings, so edits change Settings
 * without touching the caller's object.
 */
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    public partial class FrmYalwaComCoSetting : Sunny.UI.UIEditForm
    {
        public AppSettings Settings { get; }

        public FrmYalwaComCoSetting(AppSettings settings)
        {
            Settings = JsonConvert.DeserializeObject<AppSettings>(JsonConvert.SerializeObject(settings));
            var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = Settings };
            Controls.Add(grid);
            grid.BringToFront();
        }
    }
}
