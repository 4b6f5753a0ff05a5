/*
 * Reveals listBox1 and moves keyboard focus to it.
 */
using System.Windows.Forms;

namespace WorldAtlas {
    public partial class WorldAtlas : Form {
        void SelectByList() {
            listBox1.Show();
            // Must follow Show, since hidden controls cannot take focus.
            listBox1.Focus();
        }
    }
}
