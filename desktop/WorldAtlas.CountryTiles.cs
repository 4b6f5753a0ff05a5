using System;
using System.Windows.Forms;

namespace WorldAtlas
{
	public partial class WorldAtlas : Form
	{
		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = listBox1.SelectedItem.ToString();
			HideAll();
			switch (text)
			{
			case "Afghanistan":
				MapPartX = 40;
				MapPartY = 7;
				ShowPic();
				break;
			case "Aland Islands":
				MapPartX = 34;
				MapPartY = 2;
				ShowPic();
				break;
			case "Albania":
				MapPartX = 34;
				MapPartY = 5;
				ShowPic();
				break;
			case "Algeria":
				MapPartX = 31;
				MapPartY = 7;
				ShowPic();
				break;
			case "American Samoa":
				MapPartX = 60;
				MapPartY = 13;
				ShowPic();
				break;
			case "Andorra":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Angola":
				MapPartX = 34;
				MapPartY = 13;
				ShowPic();
				break;
			case "Anguilla":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Antigua and Barbuda":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Argentina":
				MapPartX = 19;
				MapPartY = 16;
				ShowPic();
				break;
			case "Armenia":
				MapPartX = 37;
				MapPartY = 7;
				ShowPic();
				break;
			case "Aruba":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Australia":
				MapPartX = 55;
				MapPartY = 16;
				ShowPic();
				break;
			case "Austria":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Azerbaijan":
				MapPartX = 37;
				MapPartY = 4;
				ShowPic();
				break;
			case "Bahamas, the":
				MapPartX = 16;
				MapPartY = 7;
				ShowPic();
				break;
			case "Bahrain":
				MapPartX = 39;
				MapPartY = 7;
				ShowPic();
				break;
			case "Bangladesh":
				MapPartX = 45;
				MapPartY = 7;
				ShowPic();
				break;
			case "Barbados":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Belarus":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Belgium":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Belize":
				MapPartX = 16;
				MapPartY = 10;
				ShowPic();
				break;
			case "Benin":
				MapPartX = 31;
				MapPartY = 10;
				ShowPic();
				break;
			case "Bermuda":
				MapPartX = 19;
				MapPartY = 7;
				ShowPic();
				break;
			case "Bhutan":
				MapPartX = 46;
				MapPartY = 7;
				ShowPic();
				break;
			case "Bolivia":
				MapPartX = 19;
				MapPartY = 13;
				ShowPic();
				break;
			case "Bosnia and Herzegovina":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Botswana":
				MapPartX = 34;
				MapPartY = 16;
				ShowPic();
				break;
			case "Brazil":
				MapPartX = 19;
				MapPartY = 13;
				ShowPic();
				break;
			case "British Virgin Islands":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Brunei":
				MapPartX = 49;
				MapPartY = 10;
				ShowPic();
				break;
			case "Bulgaria":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Burkina Faso":
				MapPartX = 30;
				MapPartY = 10;
				ShowPic();
				break;
			case "Burundi":
				MapPartX = 34;
				MapPartY = 13;
				ShowPic();
				break;
			case "Cambodia":
				MapPartX = 46;
				MapPartY = 10;
				ShowPic();
				break;
			case "Cameroon":
				MapPartX = 31;
				MapPartY = 10;
				ShowPic();
				break;
			case "Canada":
				MapPartX = 10;
				MapPartY = 4;
				ShowPic();
				break;
			case "Cape Verde":
				MapPartX = 25;
				MapPartY = 10;
				ShowPic();
				break;
			case "Cayman Islands":
				MapPartX = 16;
				MapPartY = 10;
				ShowPic();
				break;
			case "Central African Republic":
				MapPartX = 34;
				MapPartY = 10;
				ShowPic();
				break;
			case "Chad":
				MapPartX = 34;
				MapPartY = 10;
				ShowPic();
				break;
			case "Chile":
				MapPartX = 19;
				MapPartY = 16;
				ShowPic();
				break;
			case "China":
				MapPartX = 48;
				MapPartY = 7;
				ShowPic();
				break;
			case "Colombia":
				MapPartX = 18;
				MapPartY = 10;
				ShowPic();
				break;
			case "Comoros":
				MapPartX = 37;
				MapPartY = 13;
				ShowPic();
				break;
			case "Congo, Dem. Rep. of the":
				MapPartX = 34;
				MapPartY = 10;
				ShowPic();
				break;
			case "Congo, Rep. of the":
				MapPartX = 31;
				MapPartY = 13;
				ShowPic();
				break;
			case "Cook Islands":
				MapPartX = 4;
				MapPartY = 16;
				ShowPic();
				break;
			case "Costa Rica":
				MapPartX = 16;
				MapPartY = 10;
				ShowPic();
				break;
			case "Cote d'Ivoire":
				MapPartX = 28;
				MapPartY = 10;
				ShowPic();
				break;
			case "Croatia":
				MapPartX = 33;
				MapPartY = 4;
				ShowPic();
				break;
			case "Cuba":
				MapPartX = 16;
				MapPartY = 7;
				ShowPic();
				break;
			case "Cyprus":
				MapPartX = 36;
				MapPartY = 7;
				ShowPic();
				break;
			case "Czech Republic":
				MapPartX = 33;
				MapPartY = 4;
				ShowPic();
				break;
			case "Denmark":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Djibouti":
				MapPartX = 37;
				MapPartY = 10;
				ShowPic();
				break;
			case "Dominica":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Dominican Republic":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Ecuador":
				MapPartX = 16;
				MapPartY = 13;
				ShowPic();
				break;
			case "Egypt":
				MapPartX = 34;
				MapPartY = 7;
				ShowPic();
				break;
			case "El Salvador":
				MapPartX = 16;
				MapPartY = 10;
				ShowPic();
				break;
			case "Equatorial Guinea":
				MapPartX = 31;
				MapPartY = 10;
				ShowPic();
				break;
			case "Eritrea":
				MapPartX = 37;
				MapPartY = 10;
				ShowPic();
				break;
			case "Estonia":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Ethiopia":
				MapPartX = 37;
				MapPartY = 10;
				ShowPic();
				break;
			case "Faeroe Islands":
				MapPartX = 28;
				MapPartY = 1;
				ShowPic();
				break;
			case "Falkland Islands":
				MapPartX = 19;
				MapPartY = 19;
				ShowPic();
				break;
			case "Fiji":
				MapPartX = 60;
				MapPartY = 13;
				ShowPic();
				break;
			case "Finland":
				MapPartX = 34;
				MapPartY = 1;
				ShowPic();
				break;
			case "France":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "French Guiana":
				MapPartX = 22;
				MapPartY = 10;
				ShowPic();
				break;
			case "French Polynesia":
				MapPartX = 4;
				MapPartY = 13;
				ShowPic();
				break;
			case "Gabon":
				MapPartX = 31;
				MapPartY = 13;
				ShowPic();
				break;
			case "Gambia, the":
				MapPartX = 28;
				MapPartY = 10;
				ShowPic();
				break;
			case "Georgia":
				MapPartX = 37;
				MapPartY = 4;
				ShowPic();
				break;
			case "Germany":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Ghana":
				MapPartX = 30;
				MapPartY = 10;
				ShowPic();
				break;
			case "Gibraltar":
				MapPartX = 28;
				MapPartY = 7;
				ShowPic();
				break;
			case "Greece":
				MapPartX = 34;
				MapPartY = 7;
				ShowPic();
				break;
			case "Greenland":
				MapPartX = 22;
				MapPartY = 1;
				ShowPic();
				break;
			case "Grenada":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Guadeloupe":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Guam":
				MapPartX = 55;
				MapPartY = 10;
				ShowPic();
				break;
			case "Guatemala":
				MapPartX = 15;
				MapPartY = 10;
				ShowPic();
				break;
			case "Guernsey":
				MapPartX = 30;
				MapPartY = 4;
				ShowPic();
				break;
			case "Guinea":
				MapPartX = 28;
				MapPartY = 10;
				ShowPic();
				break;
			case "Guinea-Bissau":
				MapPartX = 27;
				MapPartY = 10;
				ShowPic();
				break;
			case "Guyana":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Haiti":
				MapPartX = 19;
				MapPartY = 8;
				ShowPic();
				break;
			case "Honduras":
				MapPartX = 16;
				MapPartY = 10;
				ShowPic();
				break;
			case "Hungary":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Iceland":
				MapPartX = 27;
				MapPartY = 1;
				ShowPic();
				break;
			case "India":
				MapPartX = 43;
				MapPartY = 7;
				ShowPic();
				break;
			case "Indonesia":
				MapPartX = 49;
				MapPartY = 10;
				ShowPic();
				break;
			case "Iran":
				MapPartX = 40;
				MapPartY = 7;
				ShowPic();
				break;
			case "Iraq":
				MapPartX = 37;
				MapPartY = 7;
				ShowPic();
				break;
			case "Ireland":
				MapPartX = 28;
				MapPartY = 4;
				ShowPic();
				break;
			case "Israel":
				MapPartX = 36;
				MapPartY = 7;
				ShowPic();
				break;
			case "Italy":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Jamaica":
				MapPartX = 16;
				MapPartY = 10;
				ShowPic();
				break;
			case "Japan":
				MapPartX = 52;
				MapPartY = 7;
				ShowPic();
				break;
			case "Jersey":
				MapPartX = 30;
				MapPartY = 4;
				ShowPic();
				break;
			case "Jordan":
				MapPartX = 37;
				MapPartY = 7;
				ShowPic();
				break;
			case "Kazakhstan":
				MapPartX = 37;
				MapPartY = 4;
				ShowPic();
				break;
			case "Kenya":
				MapPartX = 37;
				MapPartY = 10;
				ShowPic();
				break;
			case "Kiribati":
				MapPartX = 4;
				MapPartY = 10;
				ShowPic();
				break;
			case "Korea, North":
				MapPartX = 52;
				MapPartY = 7;
				ShowPic();
				break;
			case "Korea, South":
				MapPartX = 52;
				MapPartY = 7;
				ShowPic();
				break;
			case "Kuwait":
				MapPartX = 37;
				MapPartY = 7;
				ShowPic();
				break;
			case "Kyrgyzstan":
				MapPartX = 43;
				MapPartY = 4;
				ShowPic();
				break;
			case "Laos":
				MapPartX = 46;
				MapPartY = 10;
				ShowPic();
				break;
			case "Latvia":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Lebanon":
				MapPartX = 37;
				MapPartY = 7;
				ShowPic();
				break;
			case "Lesotho":
				MapPartX = 34;
				MapPartY = 16;
				ShowPic();
				break;
			case "Liberia":
				MapPartX = 28;
				MapPartY = 10;
				ShowPic();
				break;
			case "Libya":
				MapPartX = 34;
				MapPartY = 7;
				ShowPic();
				break;
			case "Liechtenstein":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Lithuania":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Luxembourg":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Macedonia":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Madagascar":
				MapPartX = 37;
				MapPartY = 13;
				ShowPic();
				break;
			case "Malawi":
				MapPartX = 36;
				MapPartY = 13;
				ShowPic();
				break;
			case "Malaysia":
				MapPartX = 49;
				MapPartY = 10;
				ShowPic();
				break;
			case "Maldives":
				MapPartX = 43;
				MapPartY = 10;
				ShowPic();
				break;
			case "Mali":
				MapPartX = 31;
				MapPartY = 10;
				ShowPic();
				break;
			case "Malta":
				MapPartX = 33;
				MapPartY = 7;
				ShowPic();
				break;
			case "Malvinas, Islas":
				MapPartX = 19;
				MapPartY = 19;
				ShowPic();
				break;
			case "Man, Isle of":
				MapPartX = 28;
				MapPartY = 4;
				ShowPic();
				break;
			case "Marshall Islands":
				MapPartX = 58;
				MapPartY = 10;
				ShowPic();
				break;
			case "Martinique":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Mauritania":
				MapPartX = 28;
				MapPartY = 10;
				ShowPic();
				break;
			case "Mauritius":
				MapPartX = 40;
				MapPartY = 13;
				ShowPic();
				break;
			case "Mayotte":
				MapPartX = 37;
				MapPartY = 13;
				ShowPic();
				break;
			case "Mexico":
				MapPartX = 13;
				MapPartY = 7;
				ShowPic();
				break;
			case "Micronesia, Fed. States of":
				MapPartX = 58;
				MapPartY = 10;
				ShowPic();
				break;
			case "Moldova":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Mongolia":
				MapPartX = 46;
				MapPartY = 4;
				ShowPic();
				break;
			case "Montserrat":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Morocco":
				MapPartX = 28;
				MapPartY = 7;
				ShowPic();
				break;
			case "Mozambique":
				MapPartX = 37;
				MapPartY = 13;
				ShowPic();
				break;
			case "Myanmar (Burma)":
				MapPartX = 46;
				MapPartY = 7;
				ShowPic();
				break;
			case "Namibia":
				MapPartX = 33;
				MapPartY = 16;
				ShowPic();
				break;
			case "Nauru":
				MapPartX = 58;
				MapPartY = 13;
				ShowPic();
				break;
			case "Nepal":
				MapPartX = 43;
				MapPartY = 7;
				ShowPic();
				break;
			case "Netherlands Antilles":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Netherlands, the":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "New Caledonia":
				MapPartX = 58;
				MapPartY = 16;
				ShowPic();
				break;
			case "New Zealand":
				MapPartX = 58;
				MapPartY = 19;
				ShowPic();
				break;
			case "Nicaragua":
				MapPartX = 16;
				MapPartY = 10;
				ShowPic();
				break;
			case "Niger":
				MapPartX = 31;
				MapPartY = 10;
				ShowPic();
				break;
			case "Nigeria":
				MapPartX = 31;
				MapPartY = 10;
				ShowPic();
				break;
			case "Niue":
				MapPartX = 60;
				MapPartY = 13;
				ShowPic();
				break;
			case "Northern Mariana Islands":
				MapPartX = 55;
				MapPartY = 10;
				ShowPic();
				break;
			case "Norway":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Oman":
				MapPartX = 40;
				MapPartY = 7;
				ShowPic();
				break;
			case "Pakistan":
				MapPartX = 40;
				MapPartY = 7;
				ShowPic();
				break;
			case "Palau":
				MapPartX = 52;
				MapPartY = 10;
				ShowPic();
				break;
			case "Palestine (Occ.Terr.)":
				MapPartX = 36;
				MapPartY = 7;
				ShowPic();
				break;
			case "Panama":
				MapPartX = 16;
				MapPartY = 10;
				ShowPic();
				break;
			case "Papua New Guinea":
				MapPartX = 54;
				MapPartY = 13;
				ShowPic();
				break;
			case "Paraguay":
				MapPartX = 20;
				MapPartY = 16;
				ShowPic();
				break;
			case "Peru":
				MapPartX = 16;
				MapPartY = 13;
				ShowPic();
				break;
			case "Philippines":
				MapPartX = 49;
				MapPartY = 10;
				ShowPic();
				break;
			case "Pitcairn":
				MapPartX = 7;
				MapPartY = 16;
				ShowPic();
				break;
			case "Poland":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Portugal":
				MapPartX = 28;
				MapPartY = 7;
				ShowPic();
				break;
			case "Puerto Rico (USA)":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Qatar":
				MapPartX = 39;
				MapPartY = 7;
				ShowPic();
				break;
			case "Reunion":
				MapPartX = 40;
				MapPartY = 16;
				ShowPic();
				break;
			case "Romania":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Russia":
				MapPartX = 37;
				MapPartY = 4;
				ShowPic();
				break;
			case "Rwanda":
				MapPartX = 34;
				MapPartY = 13;
				ShowPic();
				break;
			case "Saint Helena":
				MapPartX = 28;
				MapPartY = 13;
				ShowPic();
				break;
			case "Saint Kitts and Nevis":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Saint Lucia":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Saint Pierre & Miquelon":
				MapPartX = 21;
				MapPartY = 4;
				ShowPic();
				break;
			case "Saint Vincent & the Grenadines":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Samoa":
				MapPartX = 60;
				MapPartY = 13;
				ShowPic();
				break;
			case "San Marino":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Sao Tome and Principe":
				MapPartX = 31;
				MapPartY = 10;
				ShowPic();
				break;
			case "Saudi Arabia":
				MapPartX = 37;
				MapPartY = 7;
				ShowPic();
				break;
			case "Senegal":
				MapPartX = 28;
				MapPartY = 10;
				ShowPic();
				break;
			case "Serbia and Montenegro":
				MapPartX = 33;
				MapPartY = 4;
				ShowPic();
				break;
			case "Seychelles":
				MapPartX = 40;
				MapPartY = 13;
				ShowPic();
				break;
			case "Sierra Leone":
				MapPartX = 28;
				MapPartY = 10;
				ShowPic();
				break;
			case "Singapore":
				MapPartX = 48;
				MapPartY = 10;
				ShowPic();
				break;
			case "Slovakia":
				MapPartX = 34;
				MapPartY = 4;
				ShowPic();
				break;
			case "Slovenia":
				MapPartX = 33;
				MapPartY = 4;
				ShowPic();
				break;
			case "Solomon Islands":
				MapPartX = 58;
				MapPartY = 13;
				ShowPic();
				break;
			case "Somalia":
				MapPartX = 37;
				MapPartY = 10;
				ShowPic();
				break;
			case "South Africa":
				MapPartX = 34;
				MapPartY = 16;
				ShowPic();
				break;
			case "Spain":
				MapPartX = 30;
				MapPartY = 4;
				ShowPic();
				break;
			case "Sri Lanka":
				MapPartX = 43;
				MapPartY = 10;
				ShowPic();
				break;
			case "Sudan":
				MapPartX = 34;
				MapPartY = 10;
				ShowPic();
				break;
			case "Suriname":
				MapPartX = 21;
				MapPartY = 10;
				ShowPic();
				break;
			case "Svalbard & Jan Mayen Is.":
				MapPartX = 34;
				MapPartY = 1;
				ShowPic();
				break;
			case "Swaziland":
				MapPartX = 34;
				MapPartY = 16;
				ShowPic();
				break;
			case "Sweden":
				MapPartX = 33;
				MapPartY = 3;
				ShowPic();
				break;
			case "Switzerland":
				MapPartX = 31;
				MapPartY = 4;
				ShowPic();
				break;
			case "Syria":
				MapPartX = 37;
				MapPartY = 7;
				ShowPic();
				break;
			case "Taiwan":
				MapPartX = 49;
				MapPartY = 7;
				ShowPic();
				break;
			case "Tajikistan":
				MapPartX = 42;
				MapPartY = 6;
				ShowPic();
				break;
			case "Tanzania":
				MapPartX = 36;
				MapPartY = 13;
				ShowPic();
				break;
			case "Thailand":
				MapPartX = 46;
				MapPartY = 10;
				ShowPic();
				break;
			case "Timor-Leste":
				MapPartX = 52;
				MapPartY = 13;
				ShowPic();
				break;
			case "Togo":
				MapPartX = 31;
				MapPartY = 10;
				ShowPic();
				break;
			case "Tokelau":
				MapPartX = 60;
				MapPartY = 13;
				ShowPic();
				break;
			case "Tonga":
				MapPartX = 60;
				MapPartY = 13;
				ShowPic();
				break;
			case "Trinidad & Tobago":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Tunisia":
				MapPartX = 31;
				MapPartY = 7;
				ShowPic();
				break;
			case "Turkey":
				MapPartX = 35;
				MapPartY = 5;
				ShowPic();
				break;
			case "Turkmenistan":
				MapPartX = 40;
				MapPartY = 7;
				ShowPic();
				break;
			case "Tuvalu":
				MapPartX = 60;
				MapPartY = 13;
				ShowPic();
				break;
			case "U.S. Virgin Islands":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Uganda":
				MapPartX = 36;
				MapPartY = 10;
				ShowPic();
				break;
			case "Ukraine":
				MapPartX = 36;
				MapPartY = 4;
				ShowPic();
				break;
			case "United Arab Emirates":
				MapPartX = 39;
				MapPartY = 7;
				ShowPic();
				break;
			case "United Kingdom":
				MapPartX = 30;
				MapPartY = 4;
				ShowPic();
				break;
			case "Uruguay":
				MapPartX = 19;
				MapPartY = 16;
				ShowPic();
				break;
			case "USA":
				MapPartX = 16;
				MapPartY = 7;
				ShowPic();
				break;
			case "USA - Puerto Rico":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Uzbekistan":
				MapPartX = 40;
				MapPartY = 4;
				ShowPic();
				break;
			case "Vanuatu":
				MapPartX = 58;
				MapPartY = 13;
				ShowPic();
				break;
			case "Venezuela":
				MapPartX = 19;
				MapPartY = 10;
				ShowPic();
				break;
			case "Vietnam":
				MapPartX = 48;
				MapPartY = 7;
				ShowPic();
				break;
			case "Wallis & Futuna Is.":
				MapPartX = 60;
				MapPartY = 13;
				ShowPic();
				break;
			case "Yemen":
				MapPartX = 37;
				MapPartY = 10;
				ShowPic();
				break;
			case "Zambia":
				MapPartX = 34;
				MapPartY = 13;
				ShowPic();
				break;
			case "Zimbabwe":
				MapPartX = 34;
				MapPartY = 13;
				ShowPic();
				break;
			}
		}
	}
}
