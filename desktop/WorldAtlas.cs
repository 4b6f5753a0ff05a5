/*
 * Shows a pannable map as a 3x3 grid of tiles cut from JPEG images embedded in the assembly, along
 * with splash, about and help images, a country image and two country lists, all stacked in one
 * 240-pixel-wide area. The pan handlers in the other part of the class change MapPartX or MapPartY
 * by one with wrap-around and then call ShowPic. ShowPic reads both fields as the grid's top-left
 * tile and loads the nine images. HideAll, ShowAll and SplashScreen switch which stacked controls
 * are visible, and the list, about and help handlers call HideAll before showing their own
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace WorldAtlas
{
	public partial class WorldAtlas : System.Windows.Forms.Form
	{
		/// <summary>
		/// Built in InitializeComponent: a Move menu with Up, Down, Left and Right, a "|" entry,
		/// and a Menu entry holding the country list, Help... and Exit.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Covers nearly the whole form at 240x271 and shows the splash, about and help images; it
		/// is added before the tiles, so it draws over them while shown.
		/// </summary>
		private DrawImage DrawImage1;
		/// <summary>
		/// Covers only the top 240x144; ShowPic2 puts the chosen country's image here, and textBox1
		/// fills the area below it from y 144.
		/// </summary>
		private DrawImage DrawImage2;
		/// <summary>
		/// Names give column then row: DrawImageC2R1 sits at x 80, y 0, so it is column 2 of row 1.
		/// </summary>
		private DrawImage DrawImageC1R1;
		private DrawImage DrawImageC2R1;
		private DrawImage DrawImageC3R1;
		private DrawImage DrawImageC1R2;
		private DrawImage DrawImageC2R2;
		private DrawImage DrawImageC3R2;
		private DrawImage DrawImageC1R3;
		private DrawImage DrawImageC2R3;
		private DrawImage DrawImageC3R3;
		/// <summary>
		/// Tile coordinates are 1-based and name the top-left tile of the visible window.
		/// </summary>
		public int MapPartX = 1;
		/// <summary>
		/// Row of the top-left tile. The resource name puts the row first, so X 5 and Y 3 load
		/// "WorldAtlas.map3-5.jpg" into DrawImageC1R1.
		/// </summary>
		public int MapPartY = 1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private string status;
		/// <summary>
		/// Text of the item picked in listBox2, set before HideAll runs; ShowPic2 turns it into a
		/// resource name.
		/// </summary>
		private string Name2;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem8;
		/// <summary>
		/// listBox1 and listBox2 share one place and size, 224x236 at (8, 8), and HideAll hides
		/// both.
		/// </summary>
		private ListBox listBox1;
		private MenuItem menuItem5;
		private MenuItem menuItem9;
		private MenuItem menuItem7;
		private MenuItem menuItem15;
		private MenuItem menuItem16;
		private MenuItem menuItem12;
		private MenuItem menuItem13;
		private TextBox textBox1;
		private ListBox listBox2;

		public WorldAtlas()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();

			// Add controls to the form.
			DrawImage1 = new DrawImage();
			DrawImage1.Location = new System.Drawing.Point(0, 0);
			DrawImage1.Size = new System.Drawing.Size(240, 271);
			DrawImage1.Click += new System.EventHandler(this.DrawImage1_Click);
			// The list boxes and text box were added in InitializeComponent, ahead of these
			// images. That gives them a lower child index, so they draw on top of the map when
			// shown.
			this.Controls.Add(DrawImage1);

			// DrawImage2 is added after DrawImage1, so where the two overlap, DrawImage1 draws on
			// top.
			DrawImage2 = new DrawImage();
			DrawImage2.Location = new System.Drawing.Point(0, 0);
			DrawImage2.Size = new System.Drawing.Size(240, 144);
			DrawImage2.Click += new System.EventHandler(this.DrawImage2_Click);
			this.Controls.Add(DrawImage2);

			// The grid is nine 80x90 tiles, in columns at x 0, 80 and 160 and rows at y 0, 90 and
			// 180. Together they cover 240x270, about the same area as DrawImage1.
			DrawImageC1R1 = new DrawImage();
			DrawImageC1R1.Location = new System.Drawing.Point(0, 0);
			DrawImageC1R1.Size = new System.Drawing.Size(80, 90);
			DrawImageC1R1.Click += new System.EventHandler(this.DrawImageC1R1_Click);
			this.Controls.Add(DrawImageC1R1);

			DrawImageC2R1 = new DrawImage();
			// The middle tile of each edge pans toward that edge by one tile: C2R1 up, C1R2 left,
			// C3R2 right and C2R3 down.
			DrawImageC2R1.Location = new System.Drawing.Point(80, 0);
			DrawImageC2R1.Size = new System.Drawing.Size(80, 90);
			DrawImageC2R1.Click += new System.EventHandler(this.DrawImageC2R1_Click);
			this.Controls.Add(DrawImageC2R1);

			DrawImageC3R1 = new DrawImage();
			DrawImageC3R1.Location = new System.Drawing.Point(160, 0);
			DrawImageC3R1.Size = new System.Drawing.Size(80, 90);
			DrawImageC3R1.Click += new System.EventHandler(this.DrawImageC3R1_Click);
			this.Controls.Add(DrawImageC3R1);

			DrawImageC1R2 = new DrawImage();
			DrawImageC1R2.Location = new System.Drawing.Point(0, 90);
			DrawImageC1R2.Size = new System.Drawing.Size(80, 90);
			DrawImageC1R2.Click += new System.EventHandler(this.DrawImageC1R2_Click);
			this.Controls.Add(DrawImageC1R2);

			DrawImageC2R2 = new DrawImage();
			DrawImageC2R2.Location = new System.Drawing.Point(80, 90);
			DrawImageC2R2.Size = new System.Drawing.Size(80, 90);
			DrawImageC2R2.Click += new System.EventHandler(this.DrawImageC2R2_Click);
			this.Controls.Add(DrawImageC2R2);

			DrawImageC3R2 = new DrawImage();
			DrawImageC3R2.Location = new System.Drawing.Point(160, 90);
			DrawImageC3R2.Size = new System.Drawing.Size(80, 90);
			DrawImageC3R2.Click += new System.EventHandler(this.DrawImageC3R2_Click);
			this.Controls.Add(DrawImageC3R2);

			DrawImageC1R3 = new DrawImage();
			DrawImageC1R3.Location = new System.Drawing.Point(0, 180);
			DrawImageC1R3.Size = new System.Drawing.Size(80, 90);
			DrawImageC1R3.Click += new System.EventHandler(this.DrawImageC1R3_Click);
			this.Controls.Add(DrawImageC1R3);

			DrawImageC2R3 = new DrawImage();
			DrawImageC2R3.Location = new System.Drawing.Point(80, 180);
			DrawImageC2R3.Size = new System.Drawing.Size(80, 90);
			DrawImageC2R3.Click += new System.EventHandler(this.DrawImageC2R3_Click);
			this.Controls.Add(DrawImageC2R3);

			DrawImageC3R3 = new DrawImage();
			DrawImageC3R3.Location = new System.Drawing.Point(160, 180);
			DrawImageC3R3.Size = new System.Drawing.Size(80, 90);
			DrawImageC3R3.Click += new System.EventHandler(this.DrawImageC3R3_Click);
			this.Controls.Add(DrawImageC3R3);
	
			// This must run after DrawImage1 is created, because SplashScreen sets its image.
			SplashScreen();
		}
		 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			this.mainMenu1.MenuItems.Add(this.menuItem8);
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.menuItem2.MenuItems.Add(this.menuItem3);
			this.menuItem2.MenuItems.Add(this.menuItem4);
			this.menuItem2.MenuItems.Add(this.menuItem12);
			this.menuItem2.MenuItems.Add(this.menuItem13);
			this.menuItem2.Text = "Move";
			this.menuItem3.Text = "Up";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			this.menuItem4.Text = "Down";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			this.menuItem12.Text = "Left";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click_1);
			this.menuItem13.Text = "Right";
			this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click_1);
			this.menuItem8.Text = "|";
			this.menuItem1.MenuItems.Add(this.menuItem5);
			this.menuItem1.MenuItems.Add(this.menuItem7);
			this.menuItem1.MenuItems.Add(this.menuItem9);
			this.menuItem1.Text = "Menu";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			this.menuItem5.Text = "Select country by list";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			this.menuItem7.MenuItems.Add(this.menuItem15);
			this.menuItem7.MenuItems.Add(this.menuItem16);
			this.menuItem7.Text = "Help...";
			this.menuItem15.Text = "About World Atlas 2005";
			this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
			this.menuItem16.Text = "Help";
			this.menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
			this.menuItem9.Text = "Exit";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			this.listBox1.Items.Add("Afghanistan");
			this.listBox1.Items.Add("Aland Islands");
			this.listBox1.Items.Add("Albania");
			this.listBox1.Items.Add("Algeria");
			this.listBox1.Items.Add("American Samoa");
			this.listBox1.Items.Add("Andorra");
			this.listBox1.Items.Add("Angola");
			this.listBox1.Items.Add("Anguilla");
			this.listBox1.Items.Add("Antigua and Barbuda");
			this.listBox1.Items.Add("Argentina");
			this.listBox1.Items.Add("Armenia");
			this.listBox1.Items.Add("Aruba");
			this.listBox1.Items.Add("Australia");
			this.listBox1.Items.Add("Austria");
			this.listBox1.Items.Add("Azerbaijan");
			this.listBox1.Items.Add("For full listing please buy full version!");
			this.listBox1.Location = new System.Drawing.Point(8, 8);
			this.listBox1.Size = new System.Drawing.Size(224, 236);
			this.listBox1.Visible = false;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			this.textBox1.Location = new System.Drawing.Point(0, 144);
			this.textBox1.Multiline = true;
			this.textBox1.Size = new System.Drawing.Size(240, 128);
			this.textBox1.Text = "textBox1";
			this.textBox1.Visible = false;
			this.listBox2.Items.Add("Afghanistan");
			this.listBox2.Items.Add("Aland Islands");
			this.listBox2.Items.Add("Albania");
			this.listBox2.Items.Add("Algeria");
			this.listBox2.Items.Add("American Samoa");
			this.listBox2.Items.Add("Andorra");
			this.listBox2.Items.Add("Angola");
			this.listBox2.Items.Add("Anguilla");
			this.listBox2.Items.Add("Antigua and Barbuda");
			this.listBox2.Items.Add("Argentina");
			this.listBox2.Items.Add("Armenia");
			this.listBox2.Items.Add("Aruba");
			this.listBox2.Items.Add("Australia");
			this.listBox2.Items.Add("Austria");
			this.listBox2.Items.Add("Azerbaijan");
			this.listBox2.Items.Add("Bahamas, the");
			this.listBox2.Items.Add("Bahrain");
			this.listBox2.Items.Add("Bangladesh");
			this.listBox2.Items.Add("Barbados");
			this.listBox2.Items.Add("Belarus");
			this.listBox2.Items.Add("Belgium");
			this.listBox2.Items.Add("Belize");
			this.listBox2.Items.Add("Benin");
			this.listBox2.Items.Add("Bermuda");
			this.listBox2.Items.Add("Bhutan");
			this.listBox2.Items.Add("Bolivia");
			this.listBox2.Items.Add("Bosnia and Herzegovina");
			this.listBox2.Items.Add("Botswana");
			this.listBox2.Items.Add("Brazil");
			this.listBox2.Items.Add("British Virgin Islands");
			this.listBox2.Items.Add("Brunei");
			this.listBox2.Items.Add("Bulgaria");
			this.listBox2.Items.Add("Burkina Faso");
			this.listBox2.Items.Add("Burundi");
			this.listBox2.Items.Add("Cambodia");
			this.listBox2.Items.Add("Cameroon");
			this.listBox2.Items.Add("Canada");
			this.listBox2.Items.Add("Cape Verde");
			this.listBox2.Items.Add("Cayman Islands");
			this.listBox2.Items.Add("Central African Republic");
			this.listBox2.Items.Add("Chad");
			this.listBox2.Items.Add("Chile");
			this.listBox2.Items.Add("China");
			this.listBox2.Items.Add("Colombia");
			this.listBox2.Items.Add("Comoros");
			this.listBox2.Items.Add("Congo, Dem. Rep. of the");
			this.listBox2.Items.Add("Congo, Rep. of the");
			this.listBox2.Items.Add("Cook Islands");
			this.listBox2.Items.Add("Costa Rica");
			this.listBox2.Items.Add("Cote d\'Ivoire");
			this.listBox2.Items.Add("Croatia");
			this.listBox2.Items.Add("Cuba");
			this.listBox2.Items.Add("Cyprus");
			this.listBox2.Items.Add("Czech Republic");
			this.listBox2.Items.Add("Denmark");
			this.listBox2.Items.Add("Djibouti");
			this.listBox2.Items.Add("Dominica");
			this.listBox2.Items.Add("Dominican Republic");
			this.listBox2.Items.Add("Ecuador");
			this.listBox2.Items.Add("Egypt");
			this.listBox2.Items.Add("El Salvador");
			this.listBox2.Items.Add("Equatorial Guinea");
			this.listBox2.Items.Add("Eritrea");
			this.listBox2.Items.Add("Estonia");
			this.listBox2.Items.Add("Ethiopia");
			this.listBox2.Items.Add("Faeroe Islands");
			this.listBox2.Items.Add("Falkland Islands");
			this.listBox2.Items.Add("Fiji");
			this.listBox2.Items.Add("Finland");
			this.listBox2.Items.Add("France");
			this.listBox2.Items.Add("French Guiana");
			this.listBox2.Items.Add("French Polynesia");
			this.listBox2.Items.Add("Gabon");
			this.listBox2.Items.Add("Gambia, the");
			this.listBox2.Items.Add("Georgia");
			this.listBox2.Items.Add("Germany");
			this.listBox2.Items.Add("Ghana");
			this.listBox2.Items.Add("Gibraltar");
			this.listBox2.Items.Add("Greece");
			this.listBox2.Items.Add("Greenland");
			this.listBox2.Items.Add("Grenada");
			this.listBox2.Items.Add("Guadeloupe");
			this.listBox2.Items.Add("Guam");
			this.listBox2.Items.Add("Guatemala");
			this.listBox2.Items.Add("Guernsey");
			this.listBox2.Items.Add("Guinea");
			this.listBox2.Items.Add("Guinea-Bissau");
			this.listBox2.Items.Add("Guyana");
			this.listBox2.Items.Add("Haiti");
			this.listBox2.Items.Add("Honduras");
			this.listBox2.Items.Add("Hungary");
			this.listBox2.Items.Add("Iceland");
			this.listBox2.Items.Add("India");
			this.listBox2.Items.Add("Indonesia");
			this.listBox2.Items.Add("Iran");
			this.listBox2.Items.Add("Iraq");
			this.listBox2.Items.Add("Ireland");
			this.listBox2.Items.Add("Israel");
			this.listBox2.Items.Add("Italy");
			this.listBox2.Items.Add("Jamaica");
			this.listBox2.Items.Add("Japan");
			this.listBox2.Items.Add("Jersey");
			this.listBox2.Items.Add("Jordan");
			this.listBox2.Items.Add("Kazakhstan");
			this.listBox2.Items.Add("Kenya");
			this.listBox2.Items.Add("Kiribati");
			this.listBox2.Items.Add("Korea, North");
			this.listBox2.Items.Add("Korea, South");
			this.listBox2.Items.Add("Kuwait");
			this.listBox2.Items.Add("Kyrgyzstan");
			this.listBox2.Items.Add("Laos");
			this.listBox2.Items.Add("Latvia");
			this.listBox2.Items.Add("Lebanon");
			this.listBox2.Items.Add("Lesotho");
			this.listBox2.Items.Add("Liberia");
			this.listBox2.Items.Add("Libya");
			this.listBox2.Items.Add("Liechtenstein");
			this.listBox2.Items.Add("Lithuania");
			this.listBox2.Items.Add("Luxembourg");
			this.listBox2.Items.Add("Macedonia");
			this.listBox2.Items.Add("Madagascar");
			this.listBox2.Items.Add("Malawi");
			this.listBox2.Items.Add("Malaysia");
			this.listBox2.Items.Add("Maldives");
			this.listBox2.Items.Add("Mali");
			this.listBox2.Items.Add("Malta");
			this.listBox2.Items.Add("Malvinas, Islas");
			this.listBox2.Items.Add("Man, Isle of");
			this.listBox2.Items.Add("Marshall Islands");
			this.listBox2.Items.Add("Martinique");
			this.listBox2.Items.Add("Mauritania");
			this.listBox2.Items.Add("Mauritius");
			this.listBox2.Items.Add("Mayotte");
			this.listBox2.Items.Add("Mexico");
			this.listBox2.Items.Add("Micronesia, Fed. States of");
			this.listBox2.Items.Add("Moldova");
			this.listBox2.Items.Add("Mongolia");
			this.listBox2.Items.Add("Montserrat");
			this.listBox2.Items.Add("Morocco");
			this.listBox2.Items.Add("Mozambique");
			this.listBox2.Items.Add("Myanmar (Burma)");
			this.listBox2.Items.Add("Namibia");
			this.listBox2.Items.Add("Nauru");
			this.listBox2.Items.Add("Nepal");
			this.listBox2.Items.Add("Netherlands Antilles");
			this.listBox2.Items.Add("Netherlands, the");
			this.listBox2.Items.Add("New Caledonia");
			this.listBox2.Items.Add("New Zealand");
			this.listBox2.Items.Add("Nicaragua");
			this.listBox2.Items.Add("Niger");
			this.listBox2.Items.Add("Nigeria");
			this.listBox2.Items.Add("Niue");
			this.listBox2.Items.Add("Northern Mariana Islands");
			this.listBox2.Items.Add("Norway");
			this.listBox2.Items.Add("Oman");
			this.listBox2.Items.Add("Pakistan");
			this.listBox2.Items.Add("Palau");
			this.listBox2.Items.Add("Palestine (Occ.Terr.)");
			this.listBox2.Items.Add("Panama");
			this.listBox2.Items.Add("Papua New Guinea");
			this.listBox2.Items.Add("Paraguay");
			this.listBox2.Items.Add("Peru");
			this.listBox2.Items.Add("Philippines");
			this.listBox2.Items.Add("Pitcairn");
			this.listBox2.Items.Add("Poland");
			this.listBox2.Items.Add("Portugal");
			this.listBox2.Items.Add("Puerto Rico (USA)");
			this.listBox2.Items.Add("Qatar");
			this.listBox2.Items.Add("Reunion");
			this.listBox2.Items.Add("Romania");
			this.listBox2.Items.Add("Russia");
			this.listBox2.Items.Add("Rwanda");
			this.listBox2.Items.Add("Saint Helena");
			this.listBox2.Items.Add("Saint Kitts and Nevis");
			this.listBox2.Items.Add("Saint Lucia");
			this.listBox2.Items.Add("Saint Pierre & Miquelon");
			this.listBox2.Items.Add("Saint Vincent & the Grenadines");
			this.listBox2.Items.Add("Samoa");
			this.listBox2.Items.Add("San Marino");
			this.listBox2.Items.Add("Sao Tome and Principe");
			this.listBox2.Items.Add("Saudi Arabia");
			this.listBox2.Items.Add("Senegal");
			this.listBox2.Items.Add("Serbia and Montenegro");
			this.listBox2.Items.Add("Seychelles");
			this.listBox2.Items.Add("Sierra Leone");
			this.listBox2.Items.Add("Singapore");
			this.listBox2.Items.Add("Slovakia");
			this.listBox2.Items.Add("Slovenia");
			this.listBox2.Items.Add("Solomon Islands");
			this.listBox2.Items.Add("Somalia");
			this.listBox2.Items.Add("South Africa");
			this.listBox2.Items.Add("Spain");
			this.listBox2.Items.Add("Sri Lanka");
			this.listBox2.Items.Add("Sudan");
			this.listBox2.Items.Add("Suriname");
			this.listBox2.Items.Add("Svalbard & Jan Mayen Is.");
			this.listBox2.Items.Add("Swaziland");
			this.listBox2.Items.Add("Sweden");
			this.listBox2.Items.Add("Switzerland");
			this.listBox2.Items.Add("Syria");
			this.listBox2.Items.Add("Taiwan");
			this.listBox2.Items.Add("Tajikistan");
			this.listBox2.Items.Add("Tanzania");
			this.listBox2.Items.Add("Thailand");
			this.listBox2.Items.Add("Timor-Leste");
			this.listBox2.Items.Add("Togo");
			this.listBox2.Items.Add("Tokelau");
			this.listBox2.Items.Add("Tonga");
			this.listBox2.Items.Add("Trinidad & Tobago");
			this.listBox2.Items.Add("Tunisia");
			this.listBox2.Items.Add("Turkey");
			this.listBox2.Items.Add("Turkmenistan");
			this.listBox2.Items.Add("Tuvalu");
			this.listBox2.Items.Add("U.S. Virgin Islands");
			this.listBox2.Items.Add("Uganda");
			this.listBox2.Items.Add("Ukraine");
			this.listBox2.Items.Add("United Arab Emirates");
			this.listBox2.Items.Add("United Kingdom");
			this.listBox2.Items.Add("Uruguay");
			this.listBox2.Items.Add("USA");
			this.listBox2.Items.Add("USA - Puerto Rico");
			this.listBox2.Items.Add("Uzbekistan");
			this.listBox2.Items.Add("Vanuatu");
			this.listBox2.Items.Add("Venezuela");
			this.listBox2.Items.Add("Vietnam");
			this.listBox2.Items.Add("Wallis & Futuna Is.");
			this.listBox2.Items.Add("Yemen");
			this.listBox2.Items.Add("Zambia");
			this.listBox2.Items.Add("Zimbabwe");
			this.listBox2.Location = new System.Drawing.Point(8, 8);
			this.listBox2.Size = new System.Drawing.Size(224, 236);
			this.listBox2.Visible = false;
			this.listBox2.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
			this.Controls.Add(this.listBox2);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.textBox1);
			this.Menu = this.mainMenu1;
			this.Text = "World Atlas 2.0";
		}
		
		static void Main() 
		{
			// Application.Run shows the form and returns only when the message loop ends, as it
			// does when menuItem9 calls Application.Exit.
			Application.Run(new WorldAtlas());
		}
		/// <summary>
		/// Draws the 3x3 map window whose top-left tile is (MapPartX, MapPartY). Each tile is an
		/// embedded resource named "WorldAtlas.map" + row + "-" + column + ".jpg". If a name is
		/// missing, GetManifestResourceStream returns null and the Bitmap constructor throws, so
		/// panning must keep both coordinates within the tiles that were embedded.
		/// </summary>
		private void ShowPic()
		{
			// The splash images cover the same area as the tiles, so they are hidden before the
			// grid is shown.
			DrawImage1.Hide();
			DrawImage2.Hide();
			// The tiles are shown before their images load, so each one appears as soon as its own
			// Refresh runs.
			ShowAll();

			// MapPartX and MapPartY serve as counters while the nine tiles load. If a Bitmap
			// constructor throws, they keep the offsets reached so far; failing at DrawImageC1R2
			// leaves MapPartY one above its value on entry.
			DrawImageC1R1.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.map" + MapPartY + "-" + MapPartX + ".jpg"));
			// Within a row, X steps +1, +1 and then -2. After each of the first two rows, Y steps
			// +1. For X=1, Y=1 this loads map1-1 to map1-3, then map2-1 to map2-3, then map3-1 to
			// map3-3.
			DrawImageC1R1.Refresh(); MapPartX = MapPartX + 1;
			DrawImageC2R1.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.map" + MapPartY + "-" + MapPartX + ".jpg"));
			DrawImageC2R1.Refresh(); MapPartX = MapPartX + 1;
			DrawImageC3R1.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.map" + MapPartY + "-" + MapPartX + ".jpg"));
			// The two -1 steps return X to the left column, and Y moves down one row.
			DrawImageC3R1.Refresh(); MapPartX = MapPartX - 1;MapPartX = MapPartX - 1;MapPartY=MapPartY+1;
			
			DrawImageC1R2.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.map" + MapPartY + "-" + MapPartX + ".jpg"));
			DrawImageC1R2.Refresh(); MapPartX = MapPartX + 1;
			DrawImageC2R2.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.map" + MapPartY + "-" + MapPartX + ".jpg"));
			DrawImageC2R2.Refresh(); MapPartX = MapPartX + 1;
			DrawImageC3R2.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.map" + MapPartY + "-" + MapPartX + ".jpg"));
			DrawImageC3R2.Refresh(); MapPartX = MapPartX - 1;MapPartX = MapPartX - 1;MapPartY=MapPartY+1;
			
			DrawImageC1R3.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.map" + MapPartY + "-" + MapPartX + ".jpg"));
			DrawImageC1R3.Refresh(); MapPartX = MapPartX + 1;
			DrawImageC2R3.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.map" + MapPartY + "-" + MapPartX + ".jpg"));
			DrawImageC2R3.Refresh(); MapPartX = MapPartX + 1;
			DrawImageC3R3.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.map" + MapPartY + "-" + MapPartX + ".jpg"));
			DrawImageC3R3.Refresh(); MapPartX = MapPartX - 1;MapPartX = MapPartX - 1;MapPartY=MapPartY-1;
			// This second -1 completes the -2 that undoes the two row steps, so MapPartX and
			// MapPartY leave this method as they entered. Pan handlers can then change them by one
			// and call again.
			MapPartY=MapPartY-1;
		}
		/// <summary>
		/// Hides every content control, including the lists and text box, not only the map tiles.
		/// </summary>
		private void HideAll()
		{
			DrawImage1.Hide();
			DrawImage2.Hide();
			listBox1.Hide();
			listBox2.Hide();
			textBox1.Hide();
			DrawImageC1R1.Hide();
			DrawImageC2R1.Hide();
			DrawImageC3R1.Hide();
			DrawImageC1R2.Hide();
			DrawImageC2R2.Hide();
			DrawImageC3R2.Hide();
			DrawImageC1R3.Hide();
			DrawImageC2R3.Hide();
			DrawImageC3R3.Hide();
			// Asks for focus on the form itself once the lists are hidden, so arrow keys go to its
			// OnKeyDown.
			Focus();
		}
		/// <summary>
		/// Shows only the nine tiles; DrawImage1, DrawImage2, the lists and the text box keep their
		/// state, which is why ShowPic hides the two images itself.
		/// </summary>
		private void ShowAll()
		{
			DrawImageC1R1.Show();
			DrawImageC2R1.Show();
			DrawImageC3R1.Show();
			DrawImageC1R2.Show();
			DrawImageC2R2.Show();
			DrawImageC3R2.Show();
			DrawImageC1R3.Show();
			DrawImageC2R3.Show();
			DrawImageC3R3.Show();
		}
		/// <summary>
		/// Shows and loads DrawImage1 but hides nothing else, so callers run HideAll first when
		/// other controls may be showing. In the constructor the tiles are visible but empty, and
		/// DrawImage1 covers them.
		/// </summary>
		private void SplashScreen()
		{
			
			DrawImage1.Show();
			DrawImage1.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.splash1.jpg"));
			DrawImage1.Refresh();
			status="splash";
		}

	}
}
