/*
 * Handles clicks, menu commands and arrow keys for the atlas form, most of which move a map
 * position held in MapPartX (1 to 60) and MapPartY (1 to 22) one step and then call ShowPic to
 * redraw. Each step wraps at the edges, so moving past one end lands on the opposite end rather
 * than stopping. The picture-box clicks, the menu items and OnKeyDown repeat the same four
 * step-and-wrap blocks, so any change to the grid bounds must be made in every copy. Other menu
 * items show the embedded about and help images in DrawImage1, open a selection list, or exit.
 * Choosing from listBox2 stores the name in Name2, which ShowPic2 uses to build a resource name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace WorldAtlas
{
	public partial class WorldAtlas : System.Windows.Forms.Form
	{
        private void DrawImage1_Click(object sender, System.EventArgs e)
        {
			
        }

		private void DrawImage2_Click(object sender, System.EventArgs e)
        {
        }
		private void DrawImageC3R1_Click(object sender, System.EventArgs e)
         {
      }

		private void DrawImageC2R2_Click(object sender, System.EventArgs e)
         {
         }
		private void DrawImageC1R3_Click(object sender, System.EventArgs e)
         {
         }
		private void DrawImageC3R3_Click(object sender, System.EventArgs e)
         {
         }
        /// <summary>
        /// Steps MapPartY down by one and redraws.
        /// </summary>
        private void DrawImageC2R1_Click(object sender, System.EventArgs e)
          {
             MapPartY = MapPartY - 1;
             // Wraps from row 1 to row 22; for example, 1 becomes 0 and is reset to 22.
             if (MapPartY < 1)
             {
               MapPartY = 22;
             }
             ShowPic();		
		}
		private void DrawImageC1R1_Click(object sender, System.EventArgs e)
          {
		}

		/// <summary>
		/// Steps MapPartX down by one and redraws, wrapping from 1 to 60.
		/// </summary>
		private void DrawImageC1R2_Click(object sender, System.EventArgs e)
        {
                 MapPartX = MapPartX - 1;
                 if (MapPartX < 1)
                 {
                     MapPartX = 60;
                 }
                 ShowPic();		
		}
		/// <summary>
		/// Steps MapPartX up by one and redraws, wrapping from 60 back to 1.
		/// </summary>
		private void DrawImageC3R2_Click(object sender, System.EventArgs e)
         {
                 MapPartX = MapPartX + 1;
                  if (MapPartX > 60)
                  {
                      MapPartX = 1;
                  }
                  ShowPic();
         }
		/// <summary>
		/// Steps MapPartY up by one and redraws, wrapping from 22 back to 1.
		/// </summary>
		private void DrawImageC2R3_Click(object sender, System.EventArgs e)
        {
                MapPartY = MapPartY + 1;
                if (MapPartY > 22)
                {
                   MapPartY = 1;
                }
                 ShowPic();		
		}
		
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// KeyData includes modifier flags, so Shift+Left or Ctrl+Up matches no case and is
			// ignored.
			switch(e.KeyData)
			{
				case Keys.Left:

                    MapPartX = MapPartX - 1;
                    if (MapPartX < 1)
                    {
                        MapPartX = 60;
                    }
                    ShowPic();		
			 		 		
					break;
				
				case Keys.Right:
                    MapPartX = MapPartX + 1;
                    if (MapPartX > 60)
                    {
                        MapPartX = 1;
                    }
                    ShowPic();		
			 		 		
					break;						
				
				case Keys.Up:
					MapPartY = MapPartY - 1;
                    if (MapPartY < 1)
                    {
                        MapPartY = 22;
                    }
                    ShowPic();		
              
					break;
				
				case Keys.Down:
                    MapPartY = MapPartY + 1;
                    if (MapPartY > 22)
                    {
                        MapPartY = 1;
                    }
                    ShowPic();		
					break;
			}
		}


        private void menuItem1_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Hides the current controls, shows the splash screen, and then hands over to
        /// SelectByList, in that order.
        /// </summary>
        private void menuItem5_Click(object sender, System.EventArgs e)
        {
             HideAll();
             SplashScreen();
             SelectByList();
      
		}

        /// <summary>
        /// Menu copy of the MapPartY decrement with wrap to 22.
        /// </summary>
        private void menuItem3_Click(object sender, System.EventArgs e)
        {
                 MapPartY = MapPartY-1;
                  if (MapPartY < 1)
                  {
                      MapPartY = 22;
                  }
                  ShowPic();		      
        }

        /// <summary>
        /// Menu copy of the MapPartY increment with wrap to 1.
        /// </summary>
        private void menuItem4_Click(object sender, System.EventArgs e)
        {
                 MapPartY = MapPartY+1;
                  if (MapPartY > 22)
                  {
                      MapPartY = 1;
                  }
                  ShowPic();		      
       }

        private void menuItem9_Click(object sender, System.EventArgs e)
        {
             Application.Exit();
        }

        /// <summary>
        /// Menu copy of the MapPartX decrement with wrap to 60.
        /// </summary>
        private void menuItem12_Click_1(object sender, System.EventArgs e)
        {
             
                MapPartX = MapPartX - 1;
                if (MapPartX < 1)
                {
                    MapPartX = 60;
                }
                ShowPic();		      
        }

        private void menuItem15_Click(object sender, System.EventArgs e)
        {
          // listBox1 is hidden here before HideAll, which the help handler does not do.
          listBox1.Hide();
          HideAll(); 
          DrawImage1.Show();
          Assembly a = Assembly.GetExecutingAssembly();
          // Loads the embedded resource by its manifest name; if no resource has that name, the
          // null stream makes the Bitmap constructor throw.
          DrawImage1.Image = new Bitmap(a.GetManifestResourceStream("WorldAtlas.about.jpg"));
          // Refresh repaints the control right away, rather than waiting for the next paint
          // message.
          DrawImage1.Refresh();
		}

        private void menuItem16_Click(object sender, System.EventArgs e)
        {
           HideAll(); 
           DrawImage1.Show();
           Assembly a = Assembly.GetExecutingAssembly();
           DrawImage1.Image = new Bitmap(a.GetManifestResourceStream("WorldAtlas.help.jpg"));
           DrawImage1.Refresh();
       }

        /// <summary>
        /// Menu copy of the MapPartX increment with wrap to 1.
        /// </summary>
        private void menuItem13_Click_1(object sender, System.EventArgs e)
        {            
                MapPartX = MapPartX + 1;
                if (MapPartX > 60)
                {
                    MapPartX = 1;
                }
                ShowPic();		      
        }

        private void menuItem14_Click(object sender, System.EventArgs e)
        {
             HideAll();
             SplashScreen();
             listBox2.Show();
             // Focus lets the user pick a country with the keyboard straight away.
             listBox2.Focus();
		}

	private void ShowPic2()
		{
			Assembly a = Assembly.GetExecutingAssembly();
            // Builds the resource name from Name2; for example, Name2 "Peru" gives
            // "WorldAtlas.Peru.jpg".
            DrawImage2.Image = new Bitmap(a.GetManifestResourceStream("WorldAtlas." + Name2 + ".jpg"));
            DrawImage2.Refresh();
		}

        private void listBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
              // Name2 is set before HideAll and SelectByCountry run, so both see the newly chosen
              // name.
              Name2=listBox2.SelectedItem.ToString();
              HideAll();
              SelectByCountry();
		}
	}
}
