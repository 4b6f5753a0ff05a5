/*
 * Shows the facts and picture for one country, chosen by the string in Name2. SelectByCountry
 * takes no arguments and returns nothing, so Name2 must be set before it is called. The method
 * first resets textBox1 and sets its scrolling and wrapping options, then makes DrawImage2
 * visible. A string switch then picks the one case whose label equals Name2. That case requests
 * the picture, either through ShowPic2() or, for one key, by loading an embedded bitmap into
 * DrawImage2.Image. It then assigns a fixed fact literal and shows the box. The switch labels and
 * literals together form the whole lookup table: each label is the exact key and each literal is
 * the text displayed for it.
 */
using System;
using System.Drawing;
using System.Reflection;

using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WorldAtlas
{
	public partial class WorldAtlas : Form
	{
      /// <summary>
      /// Fills the fact panel and shows the picture for the country whose name is in Name2. Every
      /// call starts from a cleared text box, so no text from the previous country can carry over.
      /// A name that matches no case leaves the panel empty and does not call textBox1.Show().
      /// </summary>
      void SelectByCountry()
      {
         // The text is cleared before the switch. Without this, a name with no case would keep
         // showing the previous country's facts.
         textBox1.Text="";
         // ScrollBars and WordWrap only take effect when textBox1.Multiline is true. On a
         // single-line box the long fact strings would stay on one line with no scroll bar.
         textBox1.ScrollBars = ScrollBars.Vertical;
         // Every fact string is one literal with no line breaks, so word wrap is the only thing
         // that splits it into readable lines.
         textBox1.WordWrap = true;
         // AcceptsReturn and AcceptsTab only change how Enter and Tab keystrokes are handled while
         // the box has focus. They do not change the text assigned below.
         textBox1.AcceptsReturn = true;
         // This method never sets ReadOnly, so whether a user can type into the shown facts
         // depends on how the box is already set up. Any typed change lasts only until the next
         // call, because the clear above and the case assignment replace Text completely.
         textBox1.AcceptsTab = true;

         // The picture control is shown before the switch, so it becomes visible for every name,
         // including one that matches no case.
         DrawImage2.Show();

         // A switch on a string uses exact, case-sensitive ordinal comparison. "usa" or "Albania "
         // with a trailing space match nothing. A null Name2 also matches no case and throws
         // nothing. There is no default branch, so an unmatched name leaves the cleared text and
         // does not call textBox1.Show(). Case order does not affect matching, and two identical
         // labels fail to compile, so each name can appear only once.
         switch (Name2) 
         {
            // The key must equal Name2 exactly. The labels follow whatever spelling Name2 carries,
            // including the "name, the" forms used further down.
            case "Afghanistan":
              // Every case except "Aland Islands" calls ShowPic2() before setting the text, so
              // keep the same order when adding a country.
              ShowPic2(); 
			  // The fact text is plain display text. Fields are separated only by spaces or
			  // semicolons, and this method never parses them. Changing the separators affects
			  // only how the wrapped text reads.
			  textBox1.Text="Official Name:     Islamic State of Afghanistan;     Population:    28,100,000;    Capital City: Kabul (2.8 million);  Languages: Pashtu, Afghan Persian, local dialects;    Official Currency:    Afghani;    Religions:   Sunni Muslim (84%), Shi'a Muslim;    Latitude/Longitude:     34є 53N, 69є 17E;     Land Area:    652,090 sq km (251,770 sq miles);     Landforms About the size of the U.S. State of Texas, most of Afghanistan is a rugged, inhospitable mountainous landscape, culminating in the high peaks of the Hindu Kush. The highest point, Mount Nowshak, rises to 24,446 ft. (7485 m).    In the north a fertile plain fronts the Anu Dar'ya River. In the south, below the mountains, rolling desert and scattered salt flats cover the land.   Afghanistan is drained by numerous rivers; significant ones include the Amu Dar'ya, Hari, Helmand, and the Kabul - directly east of the capital city, flowing down into the Indus River in Pakistan.  Land Divisions 34 provinces, including: Badakhshan, Badghis, Baghlan, Balkh, Bamian, Daykundi, Farah, Faryab, Ghazni, Ghowr, Helmand, Herat, Jowzjan, Kabol, Kandahar, Kapisa, Khowst, Konar, Kondoz, Laghman, Lowgar, Nangarhar, Nimruz, Nurestan, Oruzgan, Paktia, Paktika, Panjshir, Parvan, Samangan, Sar-e Pol, Takhar, Vardak, and Zabol." ;
			  // Each case shows the text box itself. This is the only place the box is made
			  // visible in this method, which is why unmatched names leave it as it was.
			  textBox1.Show();
			  // C# forbids control from falling through from one non-empty case section into the
			  // next, so every section ends with break. Dropping one is a compile error, not a
			  // silent run into the following country's case.
			  break;   
            // This is the only case that loads a picture from the assembly instead of calling
            // ShowPic2(). It is also the only one that assigns DrawImage2.Image directly.
            case "Aland Islands":
			  // Manifest resource names are case-sensitive and must match exactly, spaces and
			  // extension included. If they do not, GetManifestResourceStream returns null and the
			  // Bitmap constructor throws. The stream is not disposed here. A Bitmap built from a
			  // stream needs that stream open for as long as the Bitmap is used, so wrapping it in
			  // a using block would break later drawing.
			  DrawImage2.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("WorldAtlas.Aland Islands.jpg")); 
			  // The box was already cleared at the top. This country has no fact text, so the
			  // panel is shown empty.
			  textBox1.Text="";
			  // Show() has the same effect as setting Visible to true, and it does nothing if the
			  // box is already visible. Calling it after an empty Text still puts a blank panel on
			  // screen, next to the loaded bitmap.
			  textBox1.Show();
			  // After this break, DrawImage2.Image keeps the embedded bitmap. No other case in
			  // this method assigns Image, so the next call to another country does not reset it
			  // here.
			  break;   
 
           // Trace for Name2 = "Albania": the box is cleared and given its options, DrawImage2 is
           // shown, this label matches, ShowPic2() runs, the literal replaces the empty text, and
           // Show() makes the box visible. The literal ends in a space. That space stays in Text
           // and counts in its Length, but nothing visible follows the last word.
           case "Albania":
              // ShowPic2() takes no argument, so the selected country is not passed to it.
              // Anything it needs in order to choose a picture must already be set before
              // SelectByCountry runs.
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Albania Capital City Tiranл (353,000) Population 3,079,000 Latitude/Longitude 41°N, 20°E Official Currency Lek Flag here Languages Albanian (official), Greek Religions Muslim (70%), Albanian Orthodox, Catholic Ethnicity Albanian (95%), Greek, other Land Area 27,400 sq km (10,579 sq miles) Landforms A broad and swampy coastal plain fronts the Adriatic Sea. From there the land rises into hills and mountains. Mountains cover most of the country, and major ranges include the Albanian Alps, and the Korab and Pindus Mountains. The highest point is Mt. Karabit (Korab Mtn. in Macedonia), at 9,066 ft. (2,764m). Major lakes include Ohrid, Prespa both (shared with Macedonia) and Shkodra. Lake Ohrid is the deepest lake in the Balkans (935 ft.) Significant rivers include the Drin and Vlore. Land Divisions 36 districts, 1 municipality "; 
			  // Show() runs after Text is assigned, so the box becomes visible with this country's
			  // text already in it, never with the cleared or previous content.
			  textBox1.Show(); 
              break;   
             
           // Algeria's literal is one of the longest. Text assigned from code is not cut off at
           // MaxLength, which only limits what a user can type, so the whole string reaches the
           // box. The vertical scroll bar set above is how the user reaches the end.
           case "Algeria":
              ShowPic2(); 
			  // Comparisons such as "over three times larger than" are typed words inside the
			  // string. They are not computed from the area figures next to them, so changing a
			  // figure does not update the comparison.
			  textBox1.Text="Official Name People's Democratic Republic of Algeria Population 34,500,650 Capital City Algiers (1.7 Million) Largest Cities Algiers, Oran, Constantine Currency Algerian Dinar Currency Converter here Latitude/Longitude 36є77 N, 3є04 E Languages Arabic (official), French and other dialects Flag here National Day 1 November; Revolution Day Religions Sunni Muslim (99%), Christian, Jewish Land Area 2,381.740 sq km (919,590 sq miles), or over three times larger than the U.S. State of Texas Landforms Mostly high plateau and the Sahara Desert, including three large sand seas. The Atlas mountains are in the north, and the Ahaggar Massif (Mts.) southeast. There is a hilly and narrow coastal plain along the Mediterranean Sea with a few minor (small) rivers. Highest Point Mt. Tahat (3,003 meters) (9,850 ft), located in the Ahaggar Mountains Lowest Point Lk. Chott Melrhir, (-40 meters) Land Divisions 48 provinces; including Adrar, Ain Defla, Ain Temouchent, Alger, Annaba, Batna, Bechar, Bejaia, Biskra, Blida, Bordj Bou Arreridj, Bouira, Boumerdes, Chlef, Constantine, Djelfa, El Bayadh, El Oued, El Tarf, Ghardaia, Guelma, Illizi, Jijel, Khenchela, Laghouat, Mascara, Medea, Mila, Mostaganem, M'Sila, Naama, Oran, Ouargla, Oum el Bouaghi, Relizane, Saida, Setif, Sidi Bel Abbes, Skikda, Souk Ahras, Tamanghasset, Tebessa, Tiaret, Tindouf, Tipaza, Tissemsilt, Tizi Ouzou and Tlemcen";
			  textBox1.Show(); 
              break;   
            
           // This key has exactly one space between its words. A Name2 with two spaces, or with a
           // non-breaking space, compares unequal and reaches no case. The key is also separate
           // from the plain "Samoa" label further down; neither name selects the other.
           case "American Samoa":
              ShowPic2(); 
			  textBox1.Text="Official Name American Samoa, an unincorporated and unorganized territory of the US Population 60,100 Capital City Paga Pago (4,100) Languages Samoan, English Official Currency US Dollar Currency Converter here Religions Christian Congregationalist, others Land Area 199 sq km (76.8 sq miles) Latitude/Longitude 14є 20S, 170є 00W Highest Point Mt. Lata, at 3,166 ft. (966 m)"; 
			  textBox1.Show(); 
              break;  
             
           // The literal goes straight into Text and not through string.Format, so colons,
           // apostrophes, parentheses and braces need no escaping. In this regular string literal,
           // only a double quote or a backslash would have to be escaped.
           case "Andorra":
              ShowPic2(); 
			  textBox1.Text="Official Name Principality of Andorra Capital City Andorra la Vella (23,000) Flag here Languages Catalan (official), French Latitude/Longitude 42° 30'N, 1° 30'E Official Currency: the Euro, details here Population 71,800 Religions Catholic Land Area 468 sq km (181 sq miles) Landforms Andorra is very rugged. High mountains (the Pyrenees), cover the entire country. No part of Andorra is lower than 3,000 ft. (900m). The highest point is Coma Pedrosa at 9,665 ft. (2,946m). A few small, winding rivers are bordered by steep, narrow valleys. Land Divisions 7 parishes"; 
			  textBox1.Show(); 
              break;  
              
           // Commas in numbers, percent signs and words like "million" are stored as characters.
           // Nothing parses or formats them, so the machine's culture settings never change how
           // they appear.
           case "Angola":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Angola Population 13,348,450 Capital City Luanda (2.7 million) Largest Cities Luanda, Huambo, Lombito Currency Kwanza Latitude/Longitude 12є30 S, 18є30 E Languages Portuguese (official), Bantu and varied African dialects National Day 11 November; Independence Day Religions Traditional beliefs (47%), Catholic (38), Protestant (15%) Land Area 1,246,700 sq km (481,353 sq miles) Landforms The Central African Plateau covers much of the country (4,000 - 6,000 ft). The coastal plain runs the entire length of the country along the Atlantic Ocean, while the land slopes lower in the east. Major rivers include the Congo, Cubango, Cuando and Kwango and many tributaries. Highest Point Morro de Moco 2,620 m (8,592 ft) Lowest Point Atlantic Ocean, sea level Land Divisions 18 provinces; including Bengo, Benguela, Bie, Cabinda, Cuando Cubango, Cuanza Norte, Cuanza Sul, Cunene, Huambo, Huila, Luanda, Lunda Norte, Lunda Sul, Malanje, Moxico, Namibe, Uige and Zaire";
			  textBox1.Show();  
              break; 

           case "Anguilla":
              ShowPic2(); 
			  textBox1.Text="Official Name Anguilla, a British dependent territory, claimed in 1650 Population 12,300 Capital City The Valley Languages English (official) Official Currency East Caribbean Dollar Religions Anglican, Methodist, others Land Area 39 sq miles (102 sq km) Latitude/Longitude 18є 15N, 63є 10W Highest Point Crocus Hill, 213 ft. (65m) "; 
			  textBox1.Show();  
              break;  

           // This key joins its two names with "and", while keys such as "Trinidad & Tobago" and
           // "Saint Pierre & Miquelon" use "&". Name2 has to use whichever connective the label
           // uses, because "Antigua & Barbuda" would reach no case.
           case "Antigua and Barbuda":
              ShowPic2(); 
			  textBox1.Text="Official Name Antigua and Barbuda Capital City St. John's Languages English (official), local dialects Official Currency East Caribbean Dollar Religions Anglican, Protestant, Catholic Flag and description here Population 67,897 (July 2003 est.) Land Area 443 sq km (Antigua 280 sq km) (Barbuda 161 sq km) (Redonda (2 sq km) Latitude/Longitude 17є 03N, 61є 48W Highest Point Boggy Peak (402 meters)"; 
			  textBox1.Show(); 
              break;  

           // Only labels are compared. Name2 = "Argentina" reaches this case, but the official
           // name written inside the text, "Argentine Republic", reaches none. Matching never
           // looks into the fact strings.
           case "Argentina":
              ShowPic2(); 
			  textBox1.Text="Official Name Argentine Republic Country Population 36,993,000 Capital City Buenos Aires (12.1 million) Largest Cities Buenos Aires, Cordoba, San Justo (La Matanza), Rosario, Moron Languages Spanish (official), English, Italian, German, French Latitude/Longitude 34є S, 64є W Official Currency Argentine Peso Religions Catholic (92%) Land Area 2,736,690 sq km (1,056,636 sq miles), or about 1/3 the size of the U.S. Land Divisions (23 provinces, and 1 autonomous city) Population and Size of all land divisions and major cities here! Highest Point Aconcagua (6,960 meters) (22,834 ft), the highest peak in the Western Hemi"; 
			  textBox1.Show();
              break;   
              
           // The asterisk after "1 city" is an ordinary character in the string. It means nothing
           // to the code, which never splits, searches or marks up the text.
           case "Armenia":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Armenia Population 3,912,600 Capital City Yerevan (1.26 million) Flag here Languages Armenian (official), Russian Latitude/Longitude 40° 00'N, 45° 00'E Official Currency Dram Religions Armenian Orthodox Land Area 29,800 sq km (11,506 sq miles) Landforms Armenia is a very mountainous country, almost totally covered by the Lesser (or Little) Caucasus Mountains. The highest point is Mt. Aragats at 13,418 ft. (4,090m) Lake Sevan is the largest lake and it sits 6,000 ft, (2000m) above sea level. Significant rivers include the Aras, Debet and Razdan. Land Divisions 10 provinces and 1 city,* including: Aragatsotn, Ararat, Armavir, Geghark'unik', Kotayk', Lorri, Shirak, Syunik', Tavush, Vayots' Dzor and Yerevan"; 
			  textBox1.Show();
              break;   

           // Each case assigns its literal in a single statement, so the box never shows part of
           // one country's facts mixed with another's, even while the switch is running.
           case "Aruba":
              ShowPic2(); 
			  textBox1.Text="Official Name Aruba, an autonomous member of the Kingdom of the Netherlands Population 71,500 Capital City Oranjestad (22,000) Languages Dutch (official), Papiamento, English Official Currency Aruban Guilder Religions Catholic, Protestant, others Land Area 74 sq miles (193 sq km) Latitude/Longitude 12є 30N, 69є 58W Highest Point Mt. Yamanota, 620 ft. (188m)"; 
			  textBox1.Show();
              break;  

           // In places this literal holds two spaces in a row. The box shows them as typed,
           // because nothing trims or collapses whitespace before the assignment.
           case "Australia":
              ShowPic2(); 
			  textBox1.Text="Official Name Commonwealth of Australia Population 19,978,100 Capital City Canberra (327,000) Languages English, native dialects Official Currency Australian Dollar Population Mix Caucasian (92%), Asian (7%), Aboriginal, others (1%)  Religions Anglican, Catholic, others Land Area  7,617,930 sq km (2,941,285 sq miles) Latitude/Longitude 35є 31S, 149є 13E  Highest Point Mt. Kosciuszko at 7,310 ft. (2,228 meters."; 
			  textBox1.Show();
              break;  

           // Austria's entry uses labels that most others lack, such as Government Type and Border
           // Length. Adding or renaming a label needs no code change, because labels are only
           // words inside the literal.
           case "Austria":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Austria Official Name (local) Republik Oesterreich Capital Vienna (Wien) Currency Euro  Language (major) German  Population 8,037,400 (2003)  Population (4 largest cities) Vienna (1,523,000), Graz (219,000), Linz (185,000) Salzburg (145,000)  Religions Roman Catholic 78%, Protestant 5%, Muslim and other 17% Administrative Divisions 9 states: Burgenland, Kaernten, Niederoesterreich, Oberoesterreich, Salzburg, Steiermark, Tirol, Vorarlberg and Wien  Executive Branch chief of state: President Thomas Klestil  Government Type Federal Republic  Independence 1156 (from Bavaria)  National Holiday October 26 (National Day)  Latitude/Longitude 47° 20' N, 13° 20' E Austria is a landlocked, central European country.  Bordering Countries (8) Czech Republic, Germany, Hungary, Italy, Liechtenstein, Slovakia, Slovenia, and Switzerland  Border Length 1,682 miles, 2707 km  Area 32,377 sq miles, 83,858 sq km (Land) 31,945 sq miles, 82,738 sq. km (Water) 432 sq miles, 1,120 sq. km  Highest Point Grossglockner 12,460 ft. (3,798 m) Lowest Point Neusiedler See 508 ft. (155 m)  Length/Width 162/335 miles - 260/539 km  Coastline 0 (landlocked)"; 
			  textBox1.Show();
              break;  

           // The "Note:" sentence in the middle is part of the same single string. A TextBox draws
           // all its text in one font, so the note cannot be set apart by style.
           case "Azerbaijan":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Azerbaijan  Population 8,239,000  Capital City Baku (1,24 million) Languages Azeri, Russian, others  Latitude/Longitude 40° 30'N, 47° 30'E  Official Currency Manat  Religions Muslim, others  Land Area 89,600 sq km (33,436 sq miles) Note: this includes the Naxcivan Republic, southwest of Armenia.  Landforms Azerbaijan is a mountainous country, with the Caucasus Mountains covering the north and central. Many snow-capped peaks exceed 12,000 ft., with Baza-Dyuzi the highest point, at 14,698 ft. (4,480m).  Southwest, the Lesser Caucasus cross the land, stretching on into Armenia. In the far-south, the Talish Mountains help form its border with Iran.  A low flood plain covers the south-central and east, ending at the Caspian Sea; much of it below sea level. Baku, the capital city, sits on the Abseron Yasaqligi (or Apsheron Peninsula), that juts hook-line into the Caspian Sea  Significant rivers include the Alazani, Aras and Kura, and the Mangachevir Reservoir is the largest inland body of water.  Land Divisions 59 rayons (regions), 11 cities and 1 autonomous republic."; 
			  textBox1.Show();
              break;   
               
           // The label uses the inverted "name, the" form. Name2 must hold exactly "Bahamas, the";
           // "Bahamas" or "The Bahamas" matches nothing and leaves the text box unshown.
           case "Bahamas, the":
              // Like every matched case except the embedded-bitmap one, this starts with
              // ShowPic2(). If that call throws, the Text and Show() lines after it never run, and
              // the box stays empty as cleared at the top of the method.
              ShowPic2(); 
			  textBox1.Text="Official Name Commonwealth of the Bahamas  Capital City Nassau (222,000)  Languages English, Creole  Flag and description here  Official Currency Bahamian Dollar  Religions Baptist, Anglican, Catholic, others  Population 320,000  Land Area 10,010 sq km (3,864 sq miles) Latitude/Longitude 24є 15N, 76є 00W"; 
			  textBox1.Show();
              break;   
               
           case "Bahrain":
              ShowPic2(); 
			  textBox1.Text="Official Name Kingdom of Bahrain  Population 690,000  Capital City Manama (159,000) Languages Arabic, English, Farsi, Urdu, others  Official Currency Bahrain Dinar  Religions Shi'a Muslim, Sunni Muslim  Latitude/Longitude 26є 21N, 50є 58E  Land Area 680 sq km (263 sq miles)  Landforms Almost all of Bahrain is a low-lying rocky, sandy plain. Coastal salt marshes are common, central and south.  There are no significant rivers or lakes. The highest point, a hill named Jabal ad Dukham, rises to 400 ft. (122 m).  Land Divisions 12 municipalities, including: Al Hadd, Al Manamah, Al Mintaqah al Gharbiyah, Al Mintaqah al Wusta, Al Mintaqah ash Shamaliyah, Al Muharraq, Ar Rifa' wa al Mintaqah al Janubiyah, Jidd Hafs, Madinat Hamad, Madinat 'Isa, Juzur Hawar and Sitrah."; 
			  textBox1.Show();
              break;  

           // This literal runs to several hundred characters on one source line. Splitting it into
           // pieces joined with + gives the same string, because C# joins constant strings at
           // compile time, so reformatting it for readability changes nothing at run time.
           case "Bangladesh":
              ShowPic2(); 
			  textBox1.Text="Official Name People's Republic of Bangladesh  Population 141,000,000  Capital City Dhaka (10 million)  Languages Bengali (official), English  Official Currency Taka  Religions Muslim, Hindu, others Latitude/Longitude 23є 70N, 90є 39E  Land Area 133.910 sq km (51,703 sq miles)  Landforms Bangladesh, a nation of rivers, is in essence a large delta comprised of three significant rivers; the Ganges, Brahmaputra and Meghna.  Subsequenrly, Bangladesh is one of the most flood-prone countries in the world, and when the spring snowmelt from the Himalayan Mountains run south to the sea, the rivers overflow and so does the country.  Replete with mangrove forests and tropical rain forests, the overall land is mostly flat, with a few hilly areas in the east and southeast. The highest point in the country stands in the Chittagong Hill Tracts, reaching 4,035 ft. 1,230 m).  Land Divisions; 6 divisions; including Barisal, Chittagong, Dhaka, Khulna, Rajshahi, and Sylhet."; 
			  textBox1.Show();
              break;  

           // The key is a single plain word. Most labels take this form; only a few carry extra
           // words, such as the inverted "Bahamas, the" form.
           case "Barbados":
              ShowPic2(); 
			  textBox1.Text="Official Name Barbados  Population 264,000  Capital City Bridgetown (99,000)  Languages English  Official Currency Barbados Dollar  Religions Protestant, others  Population 264,000  Land Area 430 sq km (166 sq miles)  Latitude/Longitude 13є 10N, 59є 32W  Highest Point Mt. Hillaby 1,102 ft. (336m)"; 
			  textBox1.Show();
              break;  

           case "Belarus":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Belarus  Population 10,044,000  Capital City Minsk (1.76 million)  Languages Belorussian  Latitude/Longitude 53° 00'N, 28° 00'E  Official Currency Belarussian Rouble  Religions Eastern Orthodox, Catholic, Protestant, Jewish  Land Area 207,600 sq km (80,154 sq miles)  Landforms Belarus is a flat, low-lying country that includes the Poltsk Lowland (north) and the Dnieper Lowland (south). The extensive Pripyat marshes cover the southern reaches of the country.  A few areas of rolling hills blend into the lowlands. They rise to the highest point, the Dzerzhinsky, at 1,135 ft. (346m)  The Dnieper is the most significant river. Others of importance include the Dvinar and Pripyat.  Land Divisions 6 voblasts and 1 municipality*, including: Brestskaya (Brest), Homyel'skaya (Homyel'), Horad Minsk*, Hrodzyenskaya (Hrodna), Mahilyowskaya (Mahilyow), Minskaya and Vitsyebskaya (Vitsyebsk)."; 
			  textBox1.Show();
              break;   

           // Latitude and longitude sit in a different place in each entry; here they follow the
           // capital. Nothing reads fields by position, so their order can differ freely from
           // entry to entry.
           case "Belgium":
              ShowPic2(); 
			  textBox1.Text="Official Name Kingdom of Belgium  Capital City Brussels (1.75 million) Latitude/Longitude 50° 50'N, 4° 00'E  Languages Dutch, French, German  Official Currency: the Euro Population 10,339,000  Religions Catholic, Protestant  Land Area 32,820 sq km (12,672 sq miles)  Landforms The coastal area is a series of sandy beaches, backed by protecting dunes.  Inland, up to the Meuse River, the land is generally flat, with numerous canals and dikes. It's criss-crossed by many small tributaries of the Schelde River.  East of the Meuse, forested hilly conditions rise to the flat-topped mountains of the Ardennes Region. The highest point is the Botrange, at 2,276 ft. (694m).  Land Divisions 10 provinces, including: Antwerpen, Brabant Wallon, Hainaut, Liege, Limburg, Luxembourg, Namur, Oost-Vlaanderen, Vlaams Brabant, West-Vlaanderen; note - the Brussels Capitol Region is not included within the 10 provinces"; 
			  textBox1.Show();
              break;   

           // Figures such as "22,800 sq km (8,803 sq miles)" are both typed into the string. The
           // code never converts between units, so editing one figure leaves the other as written.
           case "Belize":
              ShowPic2(); 
			  textBox1.Text="Official Name Belize  Population 257,400  Capital City Belmopan (52,000)  Languages English (official), Spanish, others  Official Currency Belizean Dollar  Religions Catholic, Protestant, others  Land Area 22,800 sq km (8,803 sq miles)  Latitude/Longitude 17є 50N, 88є 19W  Highest Point Victoria Peak, 3,681 ft. (1,122 m)"; 
			  textBox1.Show();
              break;   

           // For a country with an empty fact string, the picture is still requested and the box
           // is still shown, only blank. This differs from an unmatched name, where
           // textBox1.Show() is never called.
           case "Benin":
              ShowPic2(); 
			  // Assigning "" again repeats the clear done at the top of the method, so the box
			  // looks the same as if this line were not there.
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           case "Bermuda":
              ShowPic2(); 
			  textBox1.Text="Official Name Bermuda  Capital City Hamilton  Latitude/Longitude 32° 20'N, 64° 45'W  Languages English, Portuguese  Official Currency Bermudian Dollar  Religions non-Anglican Protestant 39%, Anglican 27%, Roman Catholic 15%, other 19%  Population 64,482  Land Area 53.3 sq km (20.5 sq miles)  Landforms generally flat land rising to low hills. It includes about 140 offshore coral islands and/or islets. There are no rivers or lakes.  Land Divisions 9 parishes and 2 municipalities*; Devonshire, Hamilton, Hamilton*, Paget, Pembroke, Saint George*, Saint George's, Sandys, Smith's, Southampton, Warwick."; 
			  textBox1.Show();
              break;  

           case "Bhutan":
              ShowPic2(); 
			  textBox1.Text="Official Name Kingdom of Bhutan  Population 2,180,00  Capital City Thimphu (64,200)  Languages Dzongkha (official)  Official Currency Ngultrum  Religions Lamaistic Buddhist 75%, Indian- and Nepalese-influenced Hinduism 25%  Latitude/Longitude 27є 48N, 89є 70E  Land Area 47,000 sq km (18,147 sq miles)  Landforms Bhutan is a rugged lands of steep mountains and deep valleys. It is easily divided into three main geographical areas. The lowlands front it's southern border with India; the lesser (or lower) Himalayas cover the central areas, and its northern border with China is dominated by the massive peaks of the Himalayas.  Many peaks in northern Bhutan reach heights of over 7,000 meters. The highest point is Kula Kamgri, at 24,783 ft. (7,554 m).  Numerous small rivers drain the land, inckuding the Dangme, Mangde, Sankosh and Torsa.  Land Divisions; 18 districts, including: Bumthang, Chhukha, Chirang, Dagana, Geylegphug, Ha, Lhuntshi, Mongar, Paro, Pemagatsel, Punakha, Samchi, Samdrup Jongkhar, Shemgang, Tashigang, Thimphu, Tongsa and Wangdi Phodrang."; 
			  textBox1.Show();
              break;   

           case "Bolivia":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Bolivia  Country Population 8,676,000  Capital Cities La Paz (seat of government) population (1.5 million metro); Sucre (legal capital and seat of judiciary)  Largest Cities La Paz, Santa Cruz, Cochabamba, El Alto, Oruro, Sucre, Potosi  Languages Spanish (official) Quechua (official) Aymarб (official)  Latitude/Longitude 17є S, 65є W  Official Currency Boliviano  Religions Catholic (95%)  Land Area 1,098,579 sq km (424,162 sq miles), or about three times the size of the U.S. State of Montana.  Land Divisions (9 departments)  Population and Size of all land divisions and major cities here!  Highest Point Nevado Sajama (6,520 meters) (21,391 ft) "; 
			  textBox1.Show();
              break;   

           // The Land Divisions field here is a sentence, not a count. Because every field is free
           // text inside one literal, any wording fits and no code depends on its form.
           case "Bosnia and Herzegovina":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Bosnia and Herzegovina  Population 4,207,000  Capital City Sarajevo (581,000)  Languages Bosnian, Serbian, Croatian  Latitude/Longitude 44° N, 18° E  Official Currency Marka (BAM)  Religions Muslim, Orthodox, Catholic, Protestant  Land Area 51,130 sq km (19,741 sq miles)  Landforms A very hilly country with the Dinaric Alps dominating the landscape. The highest point, Mt. Maglic, rises to 7,831 ft. (2,387m)  Thick forest cover almost 50% of the land. In the north, along the Sava River valley, a hilly, fertile plain stretches east to west.  The country has limited access to the Adriatic Sea through a small strip of land (about 12 miles wide) in the far-southwest.  Significant rivers include the Neretua, Sava, Vrbas, and the Bosna - the source of the country's name.  Land Divisions In stages of agreement and dispute."; 
			  textBox1.Show();
              break;   

           // "Highest Pt." and "Lowest Pt." here, next to "Highest Point" in other entries, show
           // that label wording may vary. No code looks for a particular label, so both forms
           // display alike.
           case "Botswana":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Botswana  Population 1,803,900  Capital City Gaborone (200,000)  Largest Cities Gaborone, Francistown, Molepolole  Currency Pula  Latitude/Longitude 22є65' S, 25є91' E  Languages English (official), Setswana  National Day 30 September; Independence Day  Religions Christian, indigenous beliefs  Land Area 569,582 sq km (219,916 sq miles)  Landforms The flat southern African plateau covers much of the country, with an average elevation of 3,300 ft. The Kalahari Desert blankets the southwest, and to the north, the Okavango Delta and numerous salt lakes. Additional landforms include savanna grasslands in the east, and a dry scrub along the western border.  Highest Pt. Tsodilo Hills (1,489 m) (4,885 ft)  Lowest Pt. at the junction of the Limpopo and Shashe Rivers (513 m) (1,683 ft)  Land Divisions 9 districts and four town councils*; including Central, Francistown*, Gaborone*, Ghanzi, Kgalagadi, Kgatleng, Kweneng, Lobatse*, Northwest, Northeast, Selebi-Pikwe*, Southeast and Southern ."; 
			  textBox1.Show();
              break;  

           case "Brazil":
              ShowPic2(); 
			  // Unlike most entries, this text is free prose with no "Official Name", "Population"
			  // or similar labels. Nothing may rely on those labels being present in every entry.
			  textBox1.Text=" It's a huge country with a land mass that covers nearly half of South America. Much of the population lives in the Heartland, along the southern and southeastern coastal areas.  Brazil is famous for its beaches, coffee, the Amazon River and rainforest, Carnival in Rio, and the country's passion for samba, soccer....and so much more.  Images of Copacabana, Ipanema, and of course the giant statue of Christ atop Corcovado Mountain are etched in the mind of travelers.  It's an amazing collection of organized diversity and one of the most significant and important countries on the face of the planet."; 
			  textBox1.Show();
              break;   

           // This key and "U.S. Virgin Islands" share the words "Virgin Islands". The switch
           // compares whole strings, so neither is reached by the other's name, and "Virgin
           // Islands" alone matches no case.
           case "British Virgin Islands":
              ShowPic2(); 
			  textBox1.Text="Official Name British Virgin Islands, (BVI) a British dependent territory, claimed in 1672  Population 22,700  Capital City Road Town (9,400)  Languages English (official)  Official Currency U.S. Dollar  Religions Protestant, others  Land Area 59 sq miles (153 sq km)  Latitude/Longitude 18є 30N, 64є 30W  Highest Point Mt Sage, 1,780 ft. (521m)"; 
			  textBox1.Show();
              break;  

           case "Brunei":
              ShowPic2(); 
              textBox1.Text="Official Name The Sultanate of Brunei  Population 365,000  Capital City Bandar Seri Begawan (81,000)  Languages Malay (official), English, Chinese  Official Currency Brunei Dollar  Religions Muslim, Buddhist, others  Land Area 5,270 sq km (2,033 sq miles) Latitude/Longitude 4є 93N, 114є 95E"; 
			  textBox1.Show();
              break;   

           case "Bulgaria":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Bulgaria  Population 7,917,855  Capital City Sofia (1.1 million)  Languages Bulgarian  Latitude/Longitude 43° 00'N, 25° 00'E  Official Currency Lev  Religions Bulgarian Orthodox, Muslim, other  Land Area 110,550 sq km (42,683 sq miles)  Landforms The Balkan Mountains cut across the central part of the country, while the Rhodope Mountains run through southern Bulgaria, along its border with Greece.  The highest point in the country, located in the Rila Mountains, is Musala Mt., at 9,594 ft. (2,925 m).  North of the Balkan Mountains the fertile lowlands of the Danubian Plain slope gradually down to the Danube River. The south-eastern lowlands (Maritsa Basin), drained by a series of small rivers, slope to the Black Sea.  Major rivers include the Danube River, as it forms the northern border with Romania, and the Maritsa and Iskur.  Land Divisions 28 provinces, including: Blagoevgrad, Burgas, Dobrich, Gabrovo, Khaskovo, Kurdzhali, Kyustendil, Lovech, Montana, Pazardzhik, Pernik, Pleven, Plovdiv, Razgrad, Ruse, Shumen, Silistra, Sliven, Smolyan, Sofiya, Sofiya-Grad, Stara Zagora, Turgovishte, Varna, Veliko Turnovo, Vidin, Vratsa and Yambol"; 
			  textBox1.Show();
              break;   

           case "Burkina Faso":
              ShowPic2(); 
			  textBox1.Text="Official Name Burkina Faso Population 13,228,460  Capital City Ouagadougou (996,000)  Largest Cities Oaugadougou, Bobo Dioulasso, Koudougou  Currency CFA Franc  National Day 11 December; Republic Day  Latitude/Longitude 12° 37'N, 1° 53'W  Languages French (official), tribal dialects  Religions Traditional beliefs, Muslim, Christian  Land Area 273,800 sq km (105,714 sq miles)  Landforms Located on the southern fringes of the Sahara Desert, the country is mostly a wide, flat plain with hillier land in the west and far southeast. The Black, Red and White Voltas are the major rivers, and all flow south into Ghana.  Highest Point Tena Kouron, at 2,451 ft. (747 m)  Land Divisions 45 provinces, including: Bale, Bam, Banwa, Bazega, Bougouriba, Boulgou, Boulkiemde, Comoe, Ganzourgou, Gnagna, Gourma, Houet, Ioba, Kadiogo, Kenedougou, Komondjari, Kompienga, Kossi, Koulpelogo, Kouritenga, Kourweogo, Leraba, Loroum, Mouhoun, Namentenga, Nahouri, Nayala, Noumbiel, Oubritenga, Oudalan, Passore, Poni, Sanguie, Sanmatenga, Seno, Sissili, Soum, Sourou, Tapoa, Tuy, Yagha, Yatenga, Ziro, Zondoma, Zoundweogo"; 
			  textBox1.Show();
              break;   

           case "Burundi":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Burundi  Population 7,802,000  Capital City Bujumbura (340,000)  Largest Cities Bujumbura, Gitega, Muyinga, Ngozi  Currency Burundi Franc  National Day 1 July; Independence Day  Latitude/Longitude 3° 37'S, 29° 35'E  Languages Kirundi (official), French (official), Swahili  Religions Christian, Catholic, traditional beliefs  Land Area 25,650 sq km (9.903 sq miles)  Landforms The landlocked small country of Burundi, located on the northeastern shoreline of Lake Tanganyika, is a very mountainous country. The only land below 3,000 ft is a narrow strip of plain along the Ruzizi River in the west.  From the wooded Mitumba Mountains in the west, the land drops gradually into an uneven plateau and some grassland savanna, up to its border with Tanzania. The average elevation of the central plateau is over 5,000 ft.  Major rivers include the Kanyaru, Malagarasi, Rusize and Ruvubu, and siginificant lakes include the Cohaha, Rwero and of course, Lake Tanganyika.  Highest Point Mount Heha, 8,759 ft. (2,670 m)  Lowest Point Lk. Tanganyika, 2,532 ft. (772 m)  Land Divisions 16 provinces, including: Bubanza, Bujumbura, Bururi, Cankuzo, Cibitoke, Gitega, Karuzi, Kayanza, Kirundo, Makamba, Muramvya, Muyinga, Mwaro, Ngozi, Rutana and Ruyigi."; 
			  textBox1.Show();
              break;   

           case "Cambodia":
              ShowPic2(); 
			  textBox1.Text="Official Name Kingdom of Cambodia  Population 13,382,000  Capital City Phnom Penh (1.7 million)  Languages Khmer (official), French  Official Currency Riel  Religions Buddhism, others  Area (land) 176,520 sq km (water) 4,530 sq km (total area) 181,040 sq km Latitude/Longitude 11є 57N, 104є 92E"; 
			  textBox1.Show();
              break;  

           // The literal contains non-ASCII letters. They appear in the box exactly as this source
           // file stores them, so saving the file in a different encoding can change the
           // characters the string holds.
           case "Cameroon":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Cameroon  Population 16,785,500  Capital City Yaoundй (1.2 million)  Largest Cities Douala, Yaoundй, Garoua, Koussйri  Currency CFA Franc  National Day 20 May; Republic Day  Latitude/Longitude 3° 87'N, 11° 52'E  Languages French (official), English (official), and other African dialects  Religions Christian, Muslim, traditional beliefs  Land Area 465,400 sq km (179,691 sq miles)  Landforms From the low and marshy coastal area, the land rises into a rain forest plateau. From there the land moves higher into the central Adamawa Plateau, were some elevations reach over 4,000 ft. To the north of Benoue National Park, the land slopes into a savanna plain that extends to the shores of Lake Chad.  In the far southwest Cameroon is mountainous. Mt Cameroon (an active volcano), sits on the edge of the Gulf of Guinea, and it's the highest point in West Africa. Significant rivers include the Dja, Nyong and Sanaga  Highest Point Mt. Cameroon, 13,353 ft. (4,070 m)  Lowest Point Atlantic Ocean, 0 ft. (0 m)  Land Divisions 10 provinces, including: Adamaoua, Centre, Est, Extreme-Nord, Littoral, Nord, Nord-Ouest, Ouest, Sud and Sud-Ouest."; 
			  textBox1.Show();
              break;   

           case "Canada":
              ShowPic2(); 
			  textBox1.Text="Official Name Canada  Population 31,720,240  Capital City Ottawa (852,100)  Languages English (official), French (official)  Official Currency Canadian Dollar  Religions Catholic 46%, Protestant 36%, others  Land Area 9,220,970 sq km (3,560,217 sq miles)  Latitude/Longitude (Ottawa) 45є 42 N, 75є 71 W  Highest Point Mount Logan, 5,959 m, (19,550 ft)  Canada/U.S. Border 3,987 miles (6,415 km)"; 
			  textBox1.Show();
              break;   

           case "Cape Verde":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Cape Verde  Population 463,000  Capital City Praia (101,000)  Largest Cities Praia, Mindelo, Santa Maria  Currency Cape Verdean Escudo  Latitude/Longitude 14є93' N, 23є54' W  Languages Portuguese  National Day 5 July; Independence Day  Religions Catholic, traditional beliefs  Land Area 4,030 sq km (1,556 sq miles)  Landforms The islands are hilly and mountainous (all volcanic in origin), and encircle by rugged cliffs and reefs. Mt Fogo on Fogo Island is an active volcano. There are no significant rivers.  Largest Island Sao Tiago (991 sq km) (383 sq miles)  Highest Point Mt. Fogo (2,829 m) (9,281 ft)  Lowest Point Atlantic Ocean, sea level  Land Divisions 17 municipalities; including Boa Vista, Brava, Maio, Mosteiros, Paul, Praia, Porto Novo, Ribeira Grande, Sal, Santa Catarina, Santa Cruz, Sao Domingos, Sao Filipe, Sao Miguel, Sao Nicolau, Sao Vicente and Tarrafal."; 
			  textBox1.Show();
              break;  

           case "Cayman Islands":
              ShowPic2(); 
			  textBox1.Text="Official Name Cayman Islands, a British dependent territory, claimed 1670  Population 45,000  Capital City George Town (29,000)  Languages English  Official Currency Caymanian Dollar  Religions Anglican, Baptist, Catholic, others  Land Area 260 sq km  Latitude/Longitude 19є 30N, 80є 30W"; 
			  textBox1.Show();
              break;  

           case "Central African Republic":
              ShowPic2(); 
			  textBox1.Text="Official Name Central African Republic  Population 4,090,000  Capital City Bangui (830,000)  Largest Cities Bangui, Berbйrati, Carnot, Bouar  Currency CFA Franc  Latitude/Longitude 4є36' N, 18є56' E  Languages French (official), Sangho, others  National Day 1 December; Republic Day  Religions Local beliefs, Protestant, Catholic  Land Area 622,436 sq km (240,324 sq miles)  Landforms The Central African Republic is in essence an undulating plateau.  Central and south is a series of forested, rolling hills, with some topping 2000 ft. A dense tropical rainforest in the southeast fronts the Ubangi River, and in the north, the land flattens into a treeless, desert-like savanna grassland.  On the western border with Cameroon the land rises into the high granite plateau of the Karre Mountains. The Bongos Massif in the far northeast extends into Sudan.  Numerous tributaries of the Chair (Shari) and Longone rivers crisscross the land, central and north, while the Ubangi River system dominates the south, as it forms much of the country's southern border with the DRC.  Highest Pt. Mt. Kayagangiri (1,420 m) (4,660 ft)  Lowest Pt. Oubangui River (335 m) (1,099 ft)  Land Divisions 14 prefectures, 2 economic prefectures* and 1 commune**; including Bamingui-Bangoran, Bangui**, Basse-Kotto, Haute-Kotto, Haut-Mbomou, Kemo, Lobaye, Mambere-Kadei, Mbomou, Nana-Grebizi*, Nana-Mambere, Ombella-Mpoko, Ouaka, Ouham, Ouham-Pende, Sangha-Mbaere* andVakaga"; 
			  textBox1.Show();
              break;   

           case "Chad":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Chad  Population 9,230,000  Capital City N'Djamйna (620,000)  Largest Cities N'Djamйna, Moundou, Sarh  Currency CFA Franc Latitude/Longitude 12є11' N, 15є05' E  Languages French (official), Arabic (official), and numerous trobal dialects.  National Day 11 August; Independence Day  Religions Muslim, Christian, others  Land Area 1,259,200 sq km (586,177 sq miles)  Landforms In the northern reaches of the country, the Tibesti Mountains dominate the landscape of the surrounding Sahara Desert.  The Sahel, on the southern edges of the ever-expanding Sahara Desert, is a transition zone between the dry areas of the north and the tropical areas of the south. It receives very little rain, and most of the vegetation is a savanna growth of sparse grasses and shrubs.  The land rise into the Ennedi and Wadai plateaus along the eastern border with Sudan, where elevations reach near 2000 ft.  In the south the forested land is nourished by the Chari and Logone Rivers. During the monsoon rains, Lake Chad often overflows, causing floods in the lowland depression of the south.  Highest Pt. Emi Koussi (3,415 m) (11,204 ft)  Lowest Pt. Djourab Depression (160 m) (524 ft)  Land Divisions 14 prefectures; including Batha, Biltine, Borkou-Ennedi-Tibesti, Chari-Baguirmi, Guera, Kanem, Lac, Logone Occidental, Logone Oriental, Mayo-Kebbi, Moyen-Chari, Ouaddai, Salamat and Tandjile. "; 
			  textBox1.Show();
              break;   

           // The literal starts with a space, so the first line in the box is indented by one
           // character. The same holds for the Brazil, Kenya, Myanmar and New Zealand entries and
           // for the Democratic Republic of the Congo entry.
           case "Chile":
              ShowPic2(); 
			  textBox1.Text=" Official Name Republic of Chile  Country Population 15,982,188  Capital City Santiago (4.7 mil)  Largest Cities Santiago, Concepciуn, Viсa del Mar, Valparaнso, Puente Alto, Talcahuano, Antofagasta, Temuco  Languages Spanish (official)  Latitude/Longitude 30є S, 71є W  Official Currency Chilean Peso Religions Catholic (89%) Protestant (11%)  Land Area 748,800 sq km (289,112 sq miles), or about twice the size of the U.S. State of Montana.  Land Divisions (13 regions), including: Aisen del General Carlos Ibanez del Campo, Antofagasta, Araucania, Atacama, Bio-Bio, Coquimbo, Libertador General Bernardo O'Higgins, Los Lagos, Magallanes y de la Antartica Chilena, Maule, Region Metropolitana (Santiago), Tarapaca and Valparaiso.  Population and Size of all land divisions and major cities here!  Highest Point Nevado Ojos del Salado (6,879 meters) (22,595 ft)"; 
			  textBox1.Show();
              break;   

           case "China":
              ShowPic2(); 
			  textBox1.Text="Official Name People's Republic of China  Population 1,319,132,500  Capital City Beijing metro (14 million)  Languages Standard Chinese or Mandarin (Putonghua, based on the Beijing dialect), Yue (Cantonese), Wu (Shanghaiese), Minbei (Fuzhou), Minnan (Hokkien-Taiwanese), Xiang, Gan, Hakka dialects  Official Currency Yuan  Religions Daoism (Taoism), Buddhism, Muslim  Land Area 9,326,410 sq km (3,600,927 sq miles)  Latitude/Longitude 39є 93N, 116є 40E"; 
			  textBox1.Show();
              break;   

           case "Colombia":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Colombia  Country Population 44,533,100  Capital City Bogotб (6,8 million)  Largest Cities Bogatг, Cali, Medellнn, Barranquilla, Cartagena  Languages Spanish (official)  Latitude/Longitude 4є N, 72є W  Official Currency Colombian Peso  Religions Catholic (90%)  Land Area 1,038.700 sq km (401.042 sq miles), or about three times the size of the U.S. State of Montana.  Land Divisions (32 departments, 1 Capital district) Highest Point Cristobal Colуn (5,797 meters) (19,020 ft)"; 
			  textBox1.Show();
              break;   

           case "Comoros":
              ShowPic2(); 
			  textBox1.Text="Official Name Union of the Comoros  Population 646,000  Capital City Moroni (63,000)  Largest Cities Moroni, Mutsamudu, Mitsanioula  Currency Comoran Franc  Latitude/Longitude 11є74' S, 43є23' E  Languages Arabic (official), French (official)  National Day 6 July; Independence Day  Religions Muslim, Catholic, others  Land Area 2,230 sq km (861 sq miles)  Landforms Volcanic in origin, the islands are rugged and windswept.  Grand Comore (Njazidja,), the largest island, is an irregular plateau anchored by two volcanoes. The land rises to the island's highest point, the active crater of Mount Kartala, a large, gently sloping volcano in the shape of a flattened dome and built almost exclusively of lava flows.  Anjouan (Nzwani,) the second largest island is a similar lava plateau with three volcanic mountain chains.  Moheli (Mwali) has a smaller, central mountain chain, with some rain forests. The ancient lava flows here eroded over time into a series of valleys, punctuated by small rivers (streams).  Mayotte, the oldest of the islands, has also dramatically eroded over time, and is well-watered by a series of small streams.  Highest Pt. Mt. Kartala (2,361 m) (7,746 ft)  Lowest Pt. Indian Ocean (0 m) (0 ft)  Land Divisions 3 islands; Grand Comore (Njazidja), Anjouan (Nzwani), and Moheli (Mwali), as well as four municipalities named Domoni, Fomboni, Moroni, and Moutsamoudou."; 
			  textBox1.Show();
              break;  

           // The label includes the comma and the abbreviation "Dem. Rep." with its periods. Name2
           // has to reproduce this text character for character.
           case "Congo, Dem. Rep. of the":
              // This literal both starts and ends with a space. Only the leading one shows, as a
              // one-character indent on the first line.
              ShowPic2(); 
			  textBox1.Text=" Official Name Democratic Republic of the Congo (DRC), formerly Zaire  Population 58,784,400  Capital City Kinshasa (8.9 million)  Largest Cities Kinshasa, Lubumbashi, Mbuji-Mayi, Kolwezi, Kananga  Currency Congolese Franc (CDF) Latitude/Longitude 4є31' S, 15є32' E  Languages French (official), Lingala, Kingwana, Kikongo, Swahili and Tshiluba  National Day 30 June; Independence Day  Religions Catholic, Protestant, others  Land Area 2,267,600 sq km (875,520 sq miles)  Landforms The vast Congo River basin occupies and central and northwestern parts of the country, while further south, savanna grasslands extend to the border with Angola.  In the east, the land rise into a plateau with heights over 5,000 ft., and then into the higher volcanic mountains of the Great Rift Valley. Southeast, the land rises into the peaks of the Shaba Plateau.  A number of lakes front the country's eastern borders, including Lakes Albert, Edward, Kivu, Mweru and Tanganyika.  The country is dominated by the Congo River system and its many tributaries. The river itself is 2,733 miles long, and is navigable for almost 900 miles. Its basin contains the planet's largest rain forest.  Highest Pt. Mt. Stanley (5,110 m) (16,765 ft)  Lowest Pt. Atlantic Ocean (0 m) (0 ft)  Land Divisions 10 provinces and one city* (ville); including Bandundu, Bas-Congo, Equateur, Kasai-Occidental, Kasai-Oriental, Katanga, Kinshasa*, Maniema, Nord-Kivu, Orientale and Sud-Kivu. "; 
			  textBox1.Show();
              break;   

           case "Cook Islands":
              ShowPic2(); 
			  textBox1.Text="Official Name Cook Islands, a free association territory of New Zealand, claimed in 1901  Population 21,000  Capital City Avarua (12,000)  Languages English (official), Maori  Official Currency New Zealand Dollar  Religions Christian  Land Area 240 sq km (92.7 sq miles)  Latitude/Longitude 21є 20S, 159є 76W  Highest Point Te Manga, (the Needle) photo here! It stands at 2,139 ft. (652 m)"; 
			  textBox1.Show();
              break;  

           case "Costa Rica":
              ShowPic2(); 
			  textBox1.Text="Official Name The Republic of Costa Rica  Population 4,148,500  Capital City San Josй (337,000) metro (1.5 mil)  Languages Spanish (official), others  Official Currency Costa Rican Colon  Religions Catholic (76%), others Land Area 51,060 sq km (19,714 sq miles)  Latitude/Longitude 9є 93N, 84є 08W  Highest Point Chirripo, 12,533 ft. (3,820 m) "; 
			  textBox1.Show();
              break;  

           // The apostrophe in this key is the plain ASCII character. A Name2 with a typographic
           // apostrophe holds a different character and matches no case, because ordinal
           // comparison compares characters exactly.
           case "Cote d'Ivoire":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of the Cote d'Ivoire, formerly the Ivory Coast.  Population 18,945,500  Capital City Yamoussoukro (192,000)  Largest Cities Abidjan, Bouakй, Daloa, Yamoussoukro, Korhogo  Currency CFA Franc  Latitude/Longitude 5є33' N, 4є03' W  Languages French (official), and local dialects  National Day 7 August; Independence Day  Religions Christian, Muslim, others  Land Area 320,763 sq km (123.847 sq miles)  Landforms Most of Cote d'Ivoire (north to south) is a forested plateau, one that gradually slopes down to the Atlantic Ocean coastal areas. Exceptions are the edges of the Guinea Highlands (4000 - 5000 ft. peaks) on its western border with Guinea, and in the far northwest, and the elevated savanna and forest of the northeast.  Major rivers drain the plateau, including the Bandama, Komoe and Sassandra. Large lakes include Loc de Ebire and Loc de Kossou.  Highest Pt. Mt. Nimba (1,752 m) (5,748 ft)  Lowest Pt. Gulf of Guinea (0 m) (0 ft)  Land Divisions 58 departments; including Abengourou, Abidjan, Aboisso, Adiake, Adzope, Agboville, Agnibilekrou, Alepe, Bocanda, Bangolo, Beoumi, Biankouma, Bondoukou, Bongouanou, Bouafle, Bouake, Bouna, Boundiali, Dabakala, Dabou, Daloa, Danane, Daoukro, Dimbokro, Divo, Duekoue, Ferkessedougou, Gagnoa, Grand-Bassam, Grand-Lahou, Guiglo, Issia, Jacqueville, Katiola, Korhogo, Lakota, Man, Mankono, Mbahiakro, Odienne, Oume, Sakassou, San-Pedro, Sassandra, Seguela, Sinfra, Soubre, Tabou, Tanda, Tiebissou, Tingrela, Tiassale, Touba, Toulepleu, Toumodi, Vavoua, Yamoussoukro and Zuenoula"; 
			  textBox1.Show();
              break;  

           case "Croatia":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Croatia  Population 4,397,000  Capital City Zagreb (779,145)  Latitude/Longitude 45° 10'N, 15° 30'E  Languages Croatian  Official Currency Kuna  Religions Catholic, Orthodox, others  Land Area 56,538 sq km (21,829 sq miles)  Landforms The land is fertile and mostly flat in the north and northeast, and the far northwest.  The Dinaric Alps and a few smaller mountain ranges (Velebit and Velika Kapela) slice through Croatia. The highest point is 6,005 ft. (1,831m) The land is hilly, rocky and steep along the Dalmatian coastline, and on most of its offshore islands  Major rivers include the Sava, Drava and Danube.  Land Divisions 20 counties and 1 city*, including: Bjelovarsko-Bilogorska, Brodsko-Posavska, Dubrovacko-Neretvanska, Istarska, Karlovacka, Koprivnicko-Krizevacka, Krapinsko-Zagorska, Licko-Senjska, Medimurska, Osjecko-Baranjska, Pozesko-Slavonska, Primorsko-Goranska, Sibensko-Kninska, Sisacko-Moslavacka, Splitsko-Dalmatinska, Varazdinska, Viroviticko-Podravska, Vukovarsko-Srijemska, Zadarska, Zagreb* and Zagrebacka"; 
			  textBox1.Show();
              break;   

           case "Cuba":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Cuba  Population 11,822,800  Capital City Havana (2.3 million)  Languages Spanish  Official Currency Cuban Peso  Religions Catholic, others  Land Area 110,860 sq km  Latitude/Longitude 21є 30N, 80є 00W"; 
			  textBox1.Show();
              break;   
                        
           case "Cyprus":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Cyprus  Population 793,100, and that number does not include the estimated 115,000 Turks in the north.  Capital City Nicosia (pop. 207,000)  Languages Greek (official), English, Turkish  Latitude/Longitude 35° 00'N, 33° 00'E  Currency Greek Area: Cypriot Pound, Turkish Area: Turkish Lira  Religions Greek Orthodox, Muslim  Land Area 9,251sq km (3,372 sq miles)  Landforms A narrow band of mountains (the Kyrenia) slices across the north, while in the south, the Troodos Mountains dominate. Mt. Olympus is the highest point, at 6,403 ft., (1,951m). A somewhat fertile plain crosses the center of the island, with Nicosia at the southern end. The only rivers of size include the Pedias and Kariyoti."; 
			  textBox1.Show();
              break;  
               
           case "Czech Republic":
              ShowPic2(); 
			  textBox1.Text="Official Name Czech Republic  Population 10,290,000  Capital City Prague (1.7 million)  Languages Czech (official), Slovic  Latitude/Longitude 49° 45'N, 15° 30'E  Official Currency Koruna  Religions Catholic, others  Land Area 78,864 sq km (30,449 sq miles)  Landforms In essence, the Czech Republic is a large plateau surrounded by mountains, with a large slice of central lowland.  The Bohemian Plateau and Moravian Heights (very hilly land) of the south both slope to the disecting river valleys.  Bordering mountain ranges include the Carpathian, Ore, Sudetic and the Bohemian Forest mountains of the southwest. The highest point is Mt. Snezka, rising to 5,259 ft. (1,603m).  Significant rivers include the Elbe, Labe, Morava, Oder and Vltava.  Land Divisions 13 regions, including: Jihocesky Kraj, Jihomoravsky Kraj, Karlovarsky Kraj, Kralovehradecky Kraj, Liberecky Kraj, Moravskoslezsky Kraj, Olomoucky Kraj, Pardubicky Kraj, Plzensky Kraj, Praha*, Stredocesky Kraj, Ustecky Kraj, Vysocina, and Zlinsky Kraj"; 
			  textBox1.Show();
              break; 
              
           // Denmark's entry has an empty fact string, so selecting it shows the picture and a
           // blank, visible box, the same outcome as Benin.
           case "Denmark":
              ShowPic2(); 
			  textBox1.Text=""; 
			  textBox1.Show();
              break;  
              
           case "Djibouti":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Djibouti  Population 765,000  Capital City Djibouti (465,000)  Currency Djiboutian Franc  Latitude/Longitude 11є56' N, 43є15' E  Languages Arabic (official), French (official)  National Day 27 June; Independence Day  Religions Muslim, others  Land Area 23,180 sq km (8,950 sq miles)  Landforms Djibouti is in essence a vast desert wasteland. From the narrow coastal plain, the land rises in the north to a small series of mountains. Central and south Djibouti is covered by a stony desert, as well as scattered volcanic plateaus crisscrossed by deep, time-worn troughs, some with shallow salt water lakes.  Highest Pt. Moussa Ali (2,063 m) (6,768 ft)  Lowest Pt. Lake Assal (-155 m)  Land Divisions 5 districts; including 'Ali Sabih, Dikhil, Djibouti, Obock, and Tadjoura"; 
			  textBox1.Show();
              break;  

           // "Dominica" and "Dominican Republic" share a prefix. Matching is on the whole string,
           // so "Dominica" never runs the Dominican Republic case, and the longer name never runs
           // this one.
           case "Dominica":
              ShowPic2(); 
			  textBox1.Text="Official Name Commonwealth of Dominica  Population 70,500  Capital City Roseau (20,000)  Languages English (official)  Official Currency East Caribbean Dollar  Religions Catholic, Protestant, others  Land Area 290 sq miles (750 sq km)  Latitude/Longitude 15є 25N, 61є 20W  Highest Point Mt. Diablotin, 4,747 ft. (1,447m)"; 
			  textBox1.Show();
              break;  

           case "Dominican Republic":
              ShowPic2(); 
              textBox1.Text="Official Name Dominican Republic  Population 9,219,800  Capital City Santo Domingo (2.25 million)  Languages Spanish (official)  Official Currency Dominican Peso  Religions Catholic (95%)  Latitude/Longitude 19є 00N, 70є 40W  Land Area 48,730 sq km (18,815 sq miles)  Highest Pt. Pico Duarte, 10,417 ft. (3,175 m)"; 
			  textBox1.Show();
              break;   

           case "Ecuador":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Ecuador  Country Population 12,471,000  Capital City Quito (1,44 million)  Largest Cities Guayaquil, Quito, Cuenca, Machala, Santo Domingo de los Colorados, Portoviejo, Ambato, Manta  Languages Spanish (official)  Latitude/Longitude 2є S, 77є 30 W  Official Currency U.S. Dollar  Religions Catholic (95%)  Land Area 283, 561 sq km (109, 483 sq miles), about the size of the U.S. State of Nevada. Numbers shown include the Galapagos Islands.  Land Divisions (22 provinces)  Population and Size of all land divisions and major cities here!  Highest Point Chimborazo (6,267 meters) (20,561 ft)"; 
			  textBox1.Show();
              break;   

           case "Egypt":
              ShowPic2(); 
			  textBox1.Text="Official Name Arab Republic of Egypt  Population 74,100,000  Capital City Cairo (8.1 million)  Largest Cities Cairo, Alexandria, El Qahira  Currency Egyptian Pound  Latitude/Longitude 30є06 N, 31є25 E  Languages Arabic (official), English, French  National Day 23 July; Revolution Day  Religions Muslim (94%)  Land Area 995,450 sq km (384,343 sq miles)  Landforms Most of Egypt is covered by the low-lying sand dunes and depressions of the Western and Libyan Deserts. East of the Nile River, the semi-arid Arabian Desert extends to the edges of the Red Sea.  In the far southwest, the land rises into the Gilf Kebir Plateau, with elevations near 2000 ft. Sandstone plateaus front the Nile and the Red Sea, with cliffs as high as 1,800 ft. In the far southeast, the Red Sea Mountains, an extension of the Ethiopian Highlands, continue on into Sudan.  The country is dissected by the amazing Nile River, as it flows north to the Mediterranean Sea from it source in central Africa. The surrounding Nile Valley, 5-10 miles wide, is the country's only fertile land. and home to 98% of the population.  The Red Sea is extended into the Mediterranean by the man-made Suez Canal. The Sinai Peninsula lies east of the canal, and this limestone plateau rises to Mt Catherine in the south.  Lake Nassar, the largest lake, is man-made, and created when the Aswan dam was constructed, then finished in 1970.  Highest Point Mt. Catherine (2,637 m) (8,652 ft)  Lowest Point Qattara Depression (-133 m)  Land Divisions 26 governorates; including Ad Daqahliyah, Al Bahr al Ahmar, Al Buhayrah, Al Fayyum, Al Gharbiyah, Al Iskandariyah, Al Isma'iliyah, Al Jizah, Al Minufiyah, Al Minya, Al Qahirah, Al Qalyubiyah, Al Wadi al Jadid, Ash Sharqiyah, As Suways, Aswan, Asyut, Bani Suwayf, Bur Sa'id, Dumyat, Janub Sina', Kafr ash Shaykh, Matruh, Qina, Shamal Sina' and Suhaj"; 
			  textBox1.Show();
              break;   

           case "El Salvador":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of El Salvador  Population 6,700,000  Capital City San Salvador (584,000)  Languages Spanish (official), others  Official Currency U.S. Dollar  Religions Catholic (83%), others  Land Area 20,720 sq km (8,000 sq miles)  Latitude/Longitude 13є 69N, 89є 19W  Highest Point Volcan Izalco, 7,828 ft. (2,386 m)"; 
			  textBox1.Show();
              break;  

           // Four keys contain the word "Guinea": "Equatorial Guinea", "Guinea", "Guinea-Bissau"
           // and "Papua New Guinea". Each runs only for its own full name; a name that merely
           // contains "Guinea" selects none of the others.
           case "Equatorial Guinea":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Equatorial Guinea  Population 486,900  Capital City Malabo (101,000)  Largest Cities Malabo, Bata, Ebebiyin  Currency Africaine Franc  Latitude/Longitude 3є74 N, 8є79 E  Languages Spanish (official), French (official)  National Day 12 October; Independence Day  Religions Roman Catholic, pagan practices  Land Area 28,050 sq km (10,830 sq miles)  Landforms The mainland of Equatorial Guinea begins on a narrow coastal plain, edged by mangrove swamps. From there, the land rises into a elevated plateau of thickly forested hills to its border with Gabon, reaching (in a few places) up to 4,000 ft. above sea level.  The major river, the Uola, snakes its way across the center of the country.  The offshore island of Bioko, volcanic in origin and very fertile, is dominated by three extinct volcanoes.  Highest Point Pico Basile (3,008 m) (8,868 ft)  Lowest Point Atlantic Ocean, sea level  Land Divisions 7 provinces; including Annobon, Bioko Norte, Bioko Sur, Centro Sur, Kie-Ntem, Litoral and Wele-Nzas"; 
			  textBox1.Show();
              break;  

           case "Eritrea":
              ShowPic2(); 
			  textBox1.Text="Official Name State of Eritrea  Capital City Asmara  Languages Arabic, Tigrinya and other dialects  Official Currency Nakfa  Religions Christian, Muslim, others  Population 4,299,000  Land Area 93,680 sq km (36,170 sq miles)"; 
			  textBox1.Show();
              break;

           case "Estonia":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Estonia  Population 1,268,000  Capital City Tallinn (379,000)  Languages Estonian Latitude/Longitude 59° 00'N, 26° 00'E  Official Currency Kroon  Religions Lutheran, Orthodox Christain, others  Land Area 45,125 sq km (17,423 sq miles)  Landforms Almost completely surrounded by water, much of Estonia's land is low and flat (close to sea level). There are a few large islands off the western coastline, and dozens of smaller ones.  Central and south, the land is hillier, rising to its highest point - the Munamagi - at 1,042 ft. (318m)  Numerous small lakes dot the western parts of the country. -The largest lakes includes Peipus and Pskov, (shared with Russia) and Lake Vorts-Jarv.  Rivers of size include the Manamagi and Parnu.  Land Divisions 15 counties, including: Harjumaa, Hiiumaa, Ida-Virumaa, Jarvamaa, Jogevamaa, Laanemaa, Laane-Virumaa, Parnumaa, Polvamaa, Raplamaa, Saaremaa, Tartumaa, Valgamaa, Viljandimaa and Vorumaa."; 
			  textBox1.Show();
              break;   

           case "Ethiopia":
              ShowPic2(); 
			  textBox1.Text="Official Name Ethiopia  Capital City Addis Ababa  Languages Amharic (official), and other dialects Official Currency Ethiopian Birr  Religions Muslim, Eastern Orthodox, others  Population 65,891,000  Land Area 1,101,000 sq km (425,096 sq miles)"; 
			  textBox1.Show();
              break; 
             
           // The key uses the spelling "Faeroe Islands". The other spellings written inside the
           // fact text are not labels, so a Name2 holding one of them reaches no case.
           case "Faeroe Islands":
              ShowPic2(); 
			  textBox1.Text="Official Name Faeroe Islands (alt. Faroe, or Fшroyar) a self governing territory of Denmark, claimed in 1380  Administrative Capital Torshavn  Languages Faeroese, Danish  Latitude/Longitude 62є 00' N, 7є 00' W  Official Currency Danish Krone  Religions Lutheran  Population 46,345  Land Area 1,399 sq km (540 sq miles)  Landforms Similar to Iceland, the Faeroes are lava based islands with elevated coastal cliffs and some elevated peaks. The highest point (on Eysturoy) rises to 2,894 ft. (882m)"; 
			  textBox1.Show();
              break;   

           // This key fills the box with text, while the separate "Malvinas, Islas" key further
           // down assigns an empty string. The two names therefore produce different panels: the
           // same kind of picture call, but text for one and blank for the other.
           case "Falkland Islands":
              ShowPic2(); 
			  textBox1.Text="Official Name Falkland Islands (Islas Malvinas) A British dependent territory, (colony) claimed in 1832. The islands are also claimed (but not occupied by) Argentina.  Island Population 2,900, excluding British military personnel.  Capital City Stanley (2,100)  Languages English (official)  Latitude/Longitude 51є 45 S, 59є W  Official Currency Falkland Pound Religions Anglican (60%)  Land Area 4,700 sq. miles (12,170 sq. km), which includes the two main islands of East and West Falkland and about 200 smaller islands.  Highest Point Mt. Usborne (705 meters) 2,312 ft."; 
			  textBox1.Show();
              break;   

           case "Fiji":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Fiji  Population 818,000  Capital City Suva (177,000)  Languages English (official), Fijian  Official Currency Fiji Dollar  Religions Christian, Hindu, others  Land Area 118,270 sq km (7,054 sq miles)  Latitude/Longitude 18є 00S, 175є 00E  Highest Point Mt. Victoria, 4,341 ft. (1,323 m)"; 
			  textBox1.Show();
              break; 

           // Finland's text mentions the Aland Islands. Mentioning a name inside a fact string has
           // no effect on the "Aland Islands" case, which is selected only when Name2 equals that
           // label.
           case "Finland":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Finland  Capital City Helsinki (1.16 million)  Languages Finnish (official), Swedish (official)  Latitude/Longitude 64° 00' N, 26° 00'E  Official Currency: the Euro Population 5,215,000 (2003 est.)  Religions Evangelica Lutheran, others  Land Area 304,610 sq km (117,610 sq miles)  Landforms Finland is a lowlying country of small rolling hills, central and south. Forests cover 70% of the land.  Above the Arctic Circle, the land is hillier, and rises to its highest point (Halti Mountain) at 4,357 ft. (1,328m).  Lapland, approximately 150,000 sq miles, is mostly Arctic tundra, forests, swamps and lakes. The largest river is the Torne, forming the northwestern border with Sweden.  The majority of land (south) is covered with marshes, hundreds of small rivers and over 60,000 lakes; the largest lakes include Oulujarvi, Saimaa, Nasijarvi, Keitele, Pielinen and Inari.  Thousands of small islands cover the indented coastline. The Aland Islands (over 6,000) are the largest group.  Land Divisions 6 provinces, including: Aland, Etela-Suomen Laani, Ita-Suomen Laani, Lansi-Suomen Laani, Lappi, and Oulun Laani"; 
			  textBox1.Show();
              break;   

           // France is one of the entries with an empty string. Its facts exist nowhere else in
           // this method, so adding them means replacing the literal here.
           case "France":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           // "French Guiana" and "Guyana" are unrelated keys as far as the switch is concerned.
           // Each name selects only its own case.
           case "French Guiana":
              ShowPic2(); 
			  textBox1.Text="Official Name French Guiana, a French overseas department, claimed in 1817  Population 188,200  Capital City Cayenne (60,050)  Languages French  Latitude/Longitude 4є N, 53є W  Official Currency French Franc  Religions Catholic (95%)  Land Area 90,976 sq km (35,126 sq miles), or a bit smaller than the U.S. State of Indiana  Highest Point Bellevue de l'Inini (851 meters) (2,792 ft)"; 
			  textBox1.Show();
              break;   

           case "French Polynesia":
              ShowPic2(); 
			  textBox1.Text="Official Name French Polynesia an overseas territory of France, originally claimed in 1843  Population 264,000  Capital City Papeete (27,000) Tahiti (151,500)  Languages French (official), Tahitian (official)  Official Currency Comptoirs Francais du Pacifique franc  Religions Protestant, Catholic, others  Land Area 3,660 sq km  Latitude/Longitude 17є 52S, 149є 56W  Highest Point Mt. Orohena at 7,350 ft. (2,241 m)"; 
			  textBox1.Show();
              break; 

           case "Gabon":
              ShowPic2(); 
			  textBox1.Text="Official NameThe Gabonese Republic  Capital City Libreville  Population 1,210.000  Languages French (official), and others  Official Currency CFA Franc  Religions Muslim, Christian, others  Land Area 257,670 sq km (99,486 sq miles)"; 
			  textBox1.Show();
              break;  

           // The label uses the same inverted "name, the" form as "Bahamas, the", including the
           // lower-case "the".
           case "Gambia, the":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of The Gambia  Capital City Banjul  Population 1,411,000  Languages English (official), and others  Official Currency Dalasi  Religions Muslim, Christian, others  Land Area 10,000 sq km (3,861 sq miles)"; 
			  textBox1.Show();
              break;   

           case "Georgia":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Georgia  Population 5,334,000  Capital City T'Bilisi (1.24 million)  Languages Georgian (official), Armenian, Russian  Latitude/Longitude 42° 00'N, 43° 30'E  Official Currency Lari  Religions Christian Orthodox, Muslim, others  Land Area 69,700 sq km (26,911 sq miles)  Landforms Georgia is a very mountainous country. The rugged Caucasus Mountains stretch across the northern third, while central and south, the Lesser Caucasus Mountains dominate the landscape.  The country's highest point, (100% within its borders) is Mt. Kazbek, rising to 16,558 ft. (5,047m).  Mt. Shkhara, is a few meters higher, and its southern slopes front Georgia, but it's mostly located in Russia, just to the southeast of Mt. Elbrus. It rises to 16,627 ft. (5,068m).  Europe's highest point, (Mt. Elbrus) is located just over Georgia's northern border. It reaches 18,841 ft. (5,633m).  The Kolkhida Lowlands front the Black Sea in the west, and numerous small rivers drain the area. The most significant rivers include the Kura and Rioni.  Land Divisions 9 districts, 65 regions"; 
			  textBox1.Show();
              break;  

           case "Germany":
              ShowPic2(); 
			  textBox1.Text="Official Name Federal Republic of Germany  Population 81,904,000  Capital City Berlin (3.94 million))  Languages German (official)  Latitude/Longitude 51° 00'N, 9° 00'E  Official Currency: the Euro Religions Protestant, Catholic, others  Land Area 349,520 sq km (134,910 sq miles)  Landforms Germany is flat in the north, covered by the North German Plain. Numerous lakes cover the northeast corner. The largest is Lake Muritz.  It's hilly (with some mountains) in the central and west, including the Eifel and Hunsruck, and the rounded mountains of the Bohemian Forest and Black Forest areas.  The far southwest is very mountainous (Bavaria Alps). The highest point, Zugspitze, rises to 9,720 ft. (2,963 m)  Major rivers include the Danube, rising in the Black Forest, and the Elbe, Ems, Main, Rhine and Weser.  Land Divisions 16 states, including: Baden-Wuerttemberg, Bayern, Berlin, Brandenburg, Bremen, Hamburg, Hessen, Mecklenburg-Vorpommern, Niedersachsen, Nordrhein-Westfalen, Rheinland-Pfalz, Saarland, Sachsen, Sachsen-Anhalt, Schleswig-Holstein, and Thueringen"; 
			  textBox1.Show();
              break;   

           case "Ghana":
              ShowPic2(); 
			  textBox1.Text="Official NameRepublic of Ghana  Capital City Accra  Population 19,894,000  Languages English (official), and others  Official Currency Cedi  Religions Local traditions, Muslim, Christian  Land Area 238,540 sq km (92,100 sq miles)"; 
			  textBox1.Show();
              break;   

           case "Gibraltar":
              ShowPic2(); 
			  textBox1.Text="Official Name Gibraltar: a British Crown colony, claimed in 1713  Capital Gibraltar  Languages English (official), Spanish, others  Latitude/Longitude 36° 11'N, 5° 22'W  Official Currency Gibraltar Pound  Religions Catholic, Protestant, others  Population 29,500 (est.)  Land Area 6.5 sq km (2.5 sq miles)  Landforms A spectacular rock monolith dominates the landscape. It looks similar to an arrowhead (depending on your veiw). It's called and it stands at 1,394 ft, (425m). The surrounding land is close to sea level with a few sandy beaches, There are no rivers.  Land Divisions None"; 
			  textBox1.Show();
              break;   

           case "Greece":
              ShowPic2(); 
			  textBox1.Text="Official Name Hellenic Republic  Capital City Athens  Latitude/Longitude 39° 00'N, 32° 00'E  Languages Greek (official), English, French  Official Currency: the Euro Religions Greek Orthodox, others  Population 11,100,000  Land Area 130,850 sq km (50,521 sq miles)  Landforms Mountains cover 75% of the country with the Pindus Mountains running north to south. Coastlines are rugged, as well as the smaller islands.  Land Divisions 51 prefectures"; 
			  textBox1.Show();
              break;   

           case "Greenland":
              ShowPic2(); 
			  textBox1.Text="Official Name Greenland  Capital City Godthab (Nuuk)  Population 56,376  Largest Cities N.A.  Languages Greenlandic (East Inuit), Danish, English Latitude/Longitude 72є N, 40є W  Official Currency Danish Krone  Religions Evangelical Luthern  Land Area 2,166,086 sq km (839,999 sq miles)  Landforms The coastline is rugged, mountainous and barren. The land then rises to a sloping icecap that covers most of the island.  Highest Point Mt. Gunnbjorn 3,700 m (12,139 ft)"; 
			  textBox1.Show();
              break;  

           // Grenada's case assigns an empty string, so the user sees the picture from ShowPic2()
           // next to an empty box that is still scrollable and still shown.
           case "Grenada":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           case "Guadeloupe":
              ShowPic2(); 
			  textBox1.Text="Official Name Guadeloupe, a French overseas department Population 440,000  Capital City Basse-Terre (12,000)  Languages French (official), Creole Patois, English is common in most hotels and visitor areas  Latitude/Longitude 16є 15N, 61є 35W  Currency Euro  Religions Catholic (95%), others  Land Area 629 sq miles (1,629 sq km)  Landforms Basse-Terre is lush, with dense forested areas. It's dominated by a single (still-active) volcano, La Soufriere. It stands at 4,687 ft. (1,484m).  Grande-Terre is mostly a flat limestone-base island, with a few coastal mangrove swamps north of Point-a-Pitre. The other smaller islands are hilly and volcanic in origin. A few small rivers (streams) drain Basse-Terre"; 
			  textBox1.Show();
              break;  

           case "Guam":
              ShowPic2(); 
			  textBox1.Text="Official Name Guam, an unincorporated territory of the United States, claimed 1898  Capital City Hagatna  Languages English, Chamorro, Japanese  Official Currency US Dollar  Religions Catholic, others  Population 160,796 (July 2002 est.)  Land Area 541 sq km (208 sq miles)  Latitude/Longitude 13є 30n, 144є 48E ."; 
			  textBox1.Show();
              break;  

           case "Guatemala":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Guatemala  Population 14,223,400  Capital City Guatemala (1.12 mi) metro (2.6 mil)  Languages Spanish (official)  Official Currency Quetzal  Religions Catholic, others  Land Area 108,430 sq km (41,865 sq miles)  Latitude/Longitude 14є 63N, 90є 55W  Highest Pt. Volcan Tajumulco, 13,846 ft. (4,220 m)"; 
			  textBox1.Show();
              break;   

           // Guernsey and Jersey both have empty fact strings. Selecting either shows only the
           // picture and a blank box.
           case "Guernsey":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           // The short key "Guinea" matches only when Name2 is exactly "Guinea"; a longer name
           // that begins with it does not reach this case.
           case "Guinea":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  

           // The hyphen in this key must be the ASCII hyphen-minus. A Name2 with an en dash or
           // another dash character is a different string and matches nothing.
           case "Guinea-Bissau":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Guinea-Bissau  Capital City Bissau  Population 1,315,000  Languages Portuguese (official), and other local languages  Official Currency CFA Franc  Religions Traditional beliefs, Muslim, Christian, others  Land Area 28,120 sq km (10,857 sq miles)"; 
			  textBox1.Show();
              break;   

           case "Guyana":
              ShowPic2(); 
             textBox1.Text="Official Name Co-operative Republic of Guyana  Country Population 865,200  Capital City Georgetown (227,000)  Languages English, local dialects  Latitude/Longitude 5є N, 59є W  Official Currency Guyana Dollar (the latest conversion rates) here  Religions Christian (50%), Hindu (33%), others  Land Area 196,850 sq km (76,004 sq miles), about the size of the U.S. State of Idaho  Land Divisions (10 regions)  Highest Point Mt. Roraima (2,810 m) (9,219 ft)"; 
			  textBox1.Show();
              break;   

           case "Haiti":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Haiti  Population 8,490,200  Capital City Port-au-Prince (1.4 million)  Languages French (official), French Creole (official)  Official Currency Gourde  Religions Catholic (80%), others  Latitude/Longitude 18є 54N, 72є 34W  Land Area 27,400 sq km (10,569 sq miles)"; 
			  textBox1.Show();
              break;   

           case "Honduras":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Honduras  Population 6,606,000  Capital City Tegucigalpa (1.3 million)  Languages Spanish (official), others  Official Currency Lempira  Religions Catholic, others  Land Area 111,890 sq km (43,201 sq miles)  Latitude/Longitude 14є 09N, 87є 22W  Highest Point Cerro Las Minas, 9,275 ft. (2,827 m)"; 
			  textBox1.Show();
              break;   

           case "Hungary":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Hungary  Population 10,164,000  Capital City Budapest (1.77 million)  Latitude/Longitude 47° 00'N, 20° 00'E  Languages Hungarian (official)  Official Currency Forint  Religions Catholic, Protestant, others  Land Area 92,340 sq km (35,652 sq miles)  Landforms Hungary is a mostly flat country, dominated by the Great Hungarian Plain east of the Danube.  The land rises into hills and some low mountains in the north along the Slovakian border. The highest point is Mt Kekes at 3,330 ft. (1,015m)  The Danube is the major river, as it divides the country almost in half. The Drava and Drava are two of it tributaries. The largest lake is Balaton.  Land Divisions 19 counties, 20 urban counties* and 1 capital city**, including: Bacs-Kiskun, Baranya, Bekes, Bekescsaba*, Borsod-Abauj-Zemplen, Budapest**, Csongrad, Debrecen*, Dunaujvaros*, Eger*, Fejer, Gyor*, Gyor-Moson-Sopron, Hajdu-Bihar, Heves, Hodmezovasarhely*, Jasz-Nagykun-Szolnok, Kaposvar*, Kecskemet*, Komarom-Esztergom, Miskolc*, Nagykanizsa*, Nograd, Nyiregyhaza*, Pecs*, Pest, Somogy, Sopron*, Szabolcs-Szatmar-Bereg, Szeged*, Szekesfehervar*, Szolnok*, Szombathely*, Tatabanya*, Tolna, Vas, Veszprem, Veszprem*, Zala, Zalaegerszeg*"; 
			  textBox1.Show();
              break;   

           case "Iceland":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Iceland  Capital City Reykjavik Latitude/Longitude 65° 00'N, 18° 00'W  Languages Icelandic (official)  Official Currency Krona  Religions Evangelical Lutheran, others  Population 279,384  Land Area 100,250 sq km (38,707 sq miles) Landforms It's largely an arctic desert punctuated by mountains, glaciers, geysers, hot springs, volcanoes and waterfalls. Most of the vegetation and agricultural areas are in the lowlands close to the coastline.  Its most distinctive features are the glaciers. They cover over 11,922 sq. km (4,600 sq. mi) or 11. 5% of the total area of the country. During the past few decades, however, they've markedly thinned and retreated owing to a milder climate.  By far the largest of the glaciers is the Vatnajokull in southeast Iceland, with an area of 8,400 sq. km (3,240 sq. mi), it's equal in size to all the glaciers on the European mainland put together. It reaches a thickness of 1 km (3000 ft.)  Highest Point Oraefajokull (2,199 meters) (6,952 ft) Land Divisions 23 counties, 14 independent towns."; 
			  textBox1.Show();
              break;

           case "India":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of India  Population 1,067,421,100  Capital City New Delhi (10.2 million)  Languages Hindi, Bengali, numerous others  Official Currency Rupee  Religions Hindu, Muslim, numerous otherS Latitude/Longitude 28є 67N, 77є 21E  Land Area 2,973,190 sq km (1,147,949 sq miles)  Landforms The Himalayas form the highest mountain range in the world, and slope southward into a large fertile plain that covers much of India.  Three mountain ranges extend from the Indus River in the northwest, to the Brahmaputra River in the east, including the Himadri, Himachal and Shivaliks - all with deep canyons gorged by the fast-flowing rivers. The highest point in India is Kanchenjunga, at 28,208 ft. (8,598 m).  The land rises slightly into two plateaus, bordered in the central and south by lower mountains (Ghats), that gently slope into narrow coastal plains.  Numerous rivers drain the land, and without question, the Ganges is the heartbeat of India.  Land Divisions; 28 states, including Andhra Pradesh, Arunachal Pradesh, Assam, Bihar, Chhattisgarh, , Goa, Gujarat, Haryana, Himachal Pradesh, Jammu and Kashmir, Jharkhand, Karnataka, Kerala, Madhya Pradesh, Maharashtra, Manipur, Meghalaya, Mizoram, Nagaland, Orissa, , Punjab and Rajasthan.  In addition, there are 7 union territories; including Andaman and Nicobar Islands, Chandigarh, Dadra and Nagar Haveli, Daman and Diu, Delhi, Lakshadweep and Pondicherry."; 
			  textBox1.Show();
              break;   

           case "Indonesia":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Indonesia  Population 217,825,000  Capital City Jakarta (8.8 mil) metro (17.9 mil)  Languages Bahasa Indonesia (official), English, others  Official Currency Rupiah  Religions Muslim, Protestant, others  Land Area 1,811,570 sq km (699,447 sq miles)  Latitude/Longitude 6є 18S, 106є 83E"; 
			  textBox1.Show();
              break;   

           case "Iran":
              ShowPic2(); 
			  textBox1.Text="Official Name Islamic Republic of Iran  Population 69,428,000  Capital City Tehran (8.1 mil) metro (11.5 mil)  Languages Persian, and local dialects  Official Currency Iranian Rial Religions Shi'a Muslim, Sunni Muslim, others  Latitude/Longitude 35є 67N, 51є 43E  Land Area 1,636,000 sq km (631,660 sq miles)  Landforms A very rugged country of plateaus and mountains, dominated by the Elburz Mountains in the north, and the Zagros Mountains along it's western borders. The highest point, Mt. Damavand, rises to 18,934 ft. (5,771m).  The central and eastern portion is covered by the Plateau of Iran.The Dasht-e Kavir is a sandstone and salty desert plateau, that in the heat of summer, is one of the hottest places on the planet.  The most significant river is the Karun, in the southwestern corner of the country. Lake Urmia (in the far-northwest) is the country's largest body of water.  Land Divisions 28 provinces, including: Ardabil, Azarbayjan-e Gharbi, Azarbayjan-e Sharqi, Bushehr, Chahar Mahall va Bakhtiari, Esfahan, Fars, Gilan, Golestan, Hamadan, Hormozgan, Ilam, Kerman, Kermanshah, Khorasan, Khuzestan, Kohgiluyeh va Buyer Ahmad, Kordestan, Lorestan, Markazi, Mazandaran, Qazvin, Qom, Semnan, Sistan va Baluchestan, Tehran, Yazd and Zanjan."; 
			  textBox1.Show();
              break;   

           case "Iraq":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Iraq  Population 26,298,000  Capital City Baghdad (6 million)  Languages Arabic, Kurdish, others  Official Currency Iraqi Dinar  Religions Muslim, others Latitude/Longitude 33є 33N, 44є 44E  Land Area 437,370 sq km (168,869 sq miles)  Landforms Most of Iraq is a series of broad, sandy plains. In the far-west, the Syrian Desert covers the land, and in the far-southeast near the Persian Gulf, the land is low, marshy, and often flooded.  It's mountainous in the far-north, as the Zagros Mountains front its borders with Iran and Turkey. The highest point, a unamed peak, rises to 11,795 ft. (3,595 m).  Two historically significant rivers, the Euphrates and Tigris, drain the land.  Land Divisions 18 governorates, including: Al Anbar, Al Basrah, Al Muthanna, Al Qadisiyah, An Najaf, Arbil, As Sulaymaniyah, At Ta'mim, Babil, Baghdad, Dahuk, Dhi Qar, Diyala, Karbala', Maysan, Ninawa, Salah ad Din, and Wasit."; 
			  textBox1.Show();
              break;   

           // Ireland's entry is empty. Only the exact label "Ireland" reaches it, so "Republic of
           // Ireland" matches no case.
           case "Ireland":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           case "Israel":
              ShowPic2(); 
			  textBox1.Text="Official Name State of Israel  Population 6,426,000  Capital City Jerusalem (710,000)  Languages Hebrew (official) Arabic and English (widely spoken)  Official Currency New Shekel  Religions Judaism, Islam, others  Latitude/Longitude 31є 78N, 35є 22E  Land Area 20,330 sq km (7,849 sq miles)  Landforms Israel has four distinct geographical areas: A fertile plain fronts the Mediterranean Sea coastline; rolling hills disect the country (central and north); the Great Rift Valley runs south to the Gulf of Aqaba along its southern border with Jordan, and the Negev Desert dominates the southern landscape.  The highest point, Mt. Meron (far-north), rises to 3,963ft. (1,208 m). The lowest point is -400m below sea level in the Dead Sea.  The River Jordon is the most significant river, and it forms the natural border between Israel and Jordan.  Land Divisions 6 districts, including: Central, Haifa, Jerusalem, Northern, Southern and Tel Aviv."; 
			  textBox1.Show();
              break;   

           case "Italy":
              ShowPic2(); 
			  textBox1.Text="Official Name Italian Republic  Capital City Rome  Latitude/Longitude 42° 50'N, 12° 50'E  Languages Italian  Official Currency: the Euro Population 58,077,400 (2005)  Population (4 largest cities) Rome (2,643,000), Milan (1,432,000), Naples (994,000) Turin (851,000) Religions Roman Catholic 96%, Protestant, Jewish, Muslim  Land Area 294,060 sq km (116,334 sq miles)  Landforms A boot-shaped peninsula surrounded by four seas. In the north varied ranges of the Alps dominate, including the Cottian, Dolomites, Lepontine, and Pennine - all drained by rivers into the Po Valley.  The highest point is Mont Blanc (Monte Blanco) in the far northwest, shared by both France and Italy. It stands at 15,771 ft. (4,807m).  The remaining land is mostly mountainous and quite rugged. Appennino (Apennines) Mountains run the entire length of the country.  Mt. Etna volcano (on Sicily) is currently active.  Significant rivers include the Arno, Po and Tiber, as well as the Adige. Lakes of note include Como, Garda and Maggiore.  Land Divisions 20 Regions, including: Abruzzi, Basilicata, Calabria, Campania, Emilia-Romagna, Friuli-Venezia Giulia, Lazio, Liguria, Lombardia, Marche, Molise, Piemonte, Puglia, Sardegna, Sicilia, Toscana, Trentino-Alto Adige, Umbria, Valle d'Aosta, and Veneto."; 
			  textBox1.Show();
              break;   

           case "Jamaica":
              ShowPic2(); 
			  textBox1.Text="Official Name Jamaica  Capital City Kingston (590,000)  Languages English, Creole  Official Currency Jamaican Dollar  Religions Protestant, others  Population 2,772,000  Land Area 10,830 sq km (4,181 sq miles)  Latitude/Longitude 18є 15N, 77є 30W  Highest Point Blue Mountain (2,256 meters)"; 
			  textBox1.Show();
              break;   

           case "Japan":
              ShowPic2(); 
			  textBox1.Text="Official Name Japan  Population 127,708,000  Capital City Tokyo (8.2 mil ) metro (31.3 mil)  Languages Japanese  Official Currency Yen  Religions Buddhist, Shinto, others  Land Area 376,520 sq km (145,374 sq miles)  Latitude/Longitude 36є 00N, 138є 00E  Highest Point Fujiyama (Mt. Fuji) (3,776 meters)"; 
			  textBox1.Show();
              break;   

           case "Jersey":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           case "Jordan":
              ShowPic2(); 
			  textBox1.Text="Official Name Hashemite Kingdom of Jordan  Population 5,612,000  Capital City Amman (1.3 mil) metro (2.7 mil)  Languages Arabic (official), English  Official Currency Jordanian Dinar  Religions Sunni Muslim (92%), others  Latitude/Longitude 31є 95N, 35є 93E  Land Area 88,930 sq km (34,336 sq miles)  Landforms Jordan is generally a flat desert plateau, east and west, as edges of the Syrian and Ard As Sawwan deserts stretch across the land.  In the west, the Great Rift Valley (high hills and mountains) separates the East and West Banks of the Jordan River. The highest point, Jabal Ram, (in the far-south) rises to 5,689 ft. (1,734 m).  Significant bordering bodies of water include the Dead Sea at (-408 m) below sea level, and the Sea of Galilee.  Land Divisions 12 governorates, including: Ajlun, Al 'Aqabah, Al Balqa', Al Karak, Al Mafraq, 'Amman, At Tafilah, Az Zarqa', Irbid, Jarash, Ma'an and Madaba"; 
			  textBox1.Show();
              break;  

           case "Kazakhstan":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Kazakhstan  Population 14,168,000  Capital City Astana (288,000)  Languages Kazak (official), Russian  Official Currency Tenge  Religions Muslim, Russian Orthodox, others  Land Area 2,717,300 sq km (1,049,150 sq miles)  Latitude/Longitude 33є 33N, 44є 44E"; 
			  textBox1.Show();
              break;  

           // This literal also starts with a space, giving a one-character indent. Its last field
           // is written as a sentence, not as a number, and the box shows it unchanged.
           case "Kenya":
              ShowPic2(); 
			  textBox1.Text=" Official Name Republic of Kenya  Capital City Nairobi  Languages Swahili (official), English (official), others  Official Currency Kenya Shilling  Religions Protestant, Catholic, traditional beliefs  Population 31,012,000  Land Area 566,970 sq km (218,907 sq miles)  Highest Point Mt. Kenya (5,199 meters), first climbed in 1899 by English geographer, Sir Halford MacKinder"; 
			  textBox1.Show();
              break;  

           case "Kiribati":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Kiribati  Population 98,650  Capital City Bairiki (27,000)  Languages I-Kiribati, English (official)  Official Currency Australian Dollar  Religions Catholic, Protestant, others  Land Area 849 sq km (328 sq miles)  Latitude/Longitude 1є 33N, 172є 99E  Highest Point 266 ft. (81 m)"; 
			  textBox1.Show();
              break;    

           // The two halves use the inverted "Korea, North" and "Korea, South" forms. "North
           // Korea" matches neither.
           case "Korea, North":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           // Like its "Korea, North" counterpart, this case assigns an empty string. Both halves
           // show their picture and a blank box.
           case "Korea, South":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           case "Kuwait":
              ShowPic2(); 
			  textBox1.Text="Official Name State of Kuwait  Population 2,225,000  Capital City Kuwait City (168,000)  Languages Arabic (official), English  Official Currency Kuwaiti Dinar  Religions Muslim, others  Latitude/Longitude 29є 33N, 48є 06E  Land Area 17,820 sq km (6,880 sq miles)  Landforms Most of Kuwait is a dry, barren desert of sandy plains. The land (desert) begins to rise slightly in the southwest, along the border with Saudi Arabia.  The highest point, a unnamed sand-covered hill, rises to an estimated 985 ft. (300 m).  Land Divisions 5 governorates, including: Al Ahmadi, Al Farwaniyah, Al 'Asimah, Al Jahra' and Hawalli"; 
			  textBox1.Show();
              break;  

           case "Kyrgyzstan":
              ShowPic2(); 
			  textBox1.Text="Official Name Kyrgyz Republic  Population 5,218,000  Capital City Bishkek (824,000)  Languages Kyrgyz, Russian  Official Currency Som  Religions Muslim, Russian Orthodox  Land Area 108,500 sq km (76,640 sq miles)  Latitude/Longitude 42є 87N, 74є 57E"; 
			  textBox1.Show();
              break;  

           case "Laos":
              ShowPic2(); 
			  textBox1.Text="Official Name Lao People's Democratic Republic  Population 5,559,000  Capital City Vientiane (194,000)  Languages Lao (official). English, French  Official Currency Kip  Religions Buddhist(60%), Animist, others  Land Area 230,800 sq km (89,112 sq miles)  Latitude/Longitude 17є 97N, 102є 61E"; 
			  textBox1.Show();
              break;   

           case "Latvia":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Latvia  Population 2,290,000  Capital City Riga (706,000)  Latitude/Longitude 57° 00'N, 25° 00'E  Languages Lettish (official), Lithuanian, Russian  Official Currency Lats  Religions Lutheran, Catholic, Russian Orthodox  Land Area 64,589 sq km (24,938 sq miles)  Landforms Latvia is (overall) a very flat country with some high hills to the east of Riga. Its highest point, the Vidzeme, rises to 1,020 ft. (311m)  Small lakes and swamps dot the countryside. Important rivers include the Daugava, Lielupe and Ventas.  Land Divisions 26 counties and 7 municipalities "; 
			  textBox1.Show();
              break;  

           case "Lebanon":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Lebanon  Population 3,801,100  Capital City Beirut (1.1 million)  Languages Arabic (official), French, English Official Currency Lebanese Pound  Religions Islam, Christian  Latitude/Longitude 33є 88N, 35є 50E  Land Area 10,230 sq km (3,950 sq miles)  Landforms Lebanon is a mountainous country, east and west, separated by the fertile Bekaa Valley.  The Lebanon Mountains are central and west, while the Anit-Lebanon Mountains stretch across its eastern border with Syria. The highest point (mountain), Qurnat as Sawda, (in the north) rises to 10,128 ft. (3,087 m).  The Litani is the most significant river, and much of it runs through the heart of the Bekaa Valley.  Land Divisions 6 governorates, including: Beyrouth, Beqaa, Liban-Nord, Liban-Sud, Mont-Liban and Nabatiye"; 
			  textBox1.Show();
              break;   

           case "Lesotho":
              ShowPic2(); 
			  textBox1.Text="Official Name Kingdom of Lesotho  Capital City Maseru  Languages English (official), Sesotho, Zulu, others  Official Currency Loti  Religions Christian, traditional beliefs  Population 2,177,000  Land Area 30,350 sq km (11,718 sq miles)"; 
			  textBox1.Show();
              break;  

           case "Liberia":
              ShowPic2(); 
			  textBox1.Text="Official Name The Republic of Liberia  Capital City Monrovia  Population 3,225,000  Languages English (official) and numerous tribal languages  Official Currency Liberian Dollar  Religions Local beliefs, Christian, Muslim  Land Area 96,320 sq km (37,189 sq miles)"; 
			  textBox1.Show();
              break;  

           case "Libya":
              ShowPic2();
              textBox1.Text="Official Name The Great Socialist People's Libyan Arab Jamahiriya  Capital City Tripoli  Population 5,631,000  Languages Arabic, English, Italian, others  Official Currency Libyan Dinar  Religions Muslim, others  Latitude/Longitude 25є00 N, 17є00 E  Land Area 1,759,540 sq km (679,358 sq miles)"; 
			  textBox1.Show();
              break;   

           case "Liechtenstein":
              ShowPic2(); 
			  textBox1.Text="Official Name Principality of Liechtenstein  Capital City Vaduz  Latitude/Longitude 47° 10'N, 9° 32'E  Languages German (official)  Official Currency Swiss Franc  Religions Catholic, others  Population 32,119  Land Area 160 sq km (62 sq miles)  Landforms The Rhine River valley covers the western third of the country, with the mountainous (Alps) the balance.  Land Divisions 11 communes, including: Balzers, Eschen, Gamprin, Mauren, Planken, Ruggell, Schaan, Schellenberg, Triesen, Triesenberg, and Vaduz."; 
			  textBox1.Show();
              break;   

           case "Lithuania":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Lithuania  Population 3,491,000  Capital City Vilnius (543,000)  Latitude/Longitude 56° 00'N, 24° 00'E  Languages Lithuanian, Polish, Russian  Official Currency Litas  Religions Catholic, Russian Orthodox, Protestant, others  Land Area 65,200 sq km (25,174 sq miles)  Landforms Lithuania is mostly flat lowlands in the west, with some low hills  In the east and southeast, bogs, small lakes, and the rolling hills of the Baltic Highlands dominate the landscape.  Its highest point - the Juazapine - stands at 964 ft. (294m). Important rivers include the Neman, Neris and Venta.  Land Divisions 44 regions and 11 municipalities"; 
			  textBox1.Show();
              break;   

           case "Luxembourg":
              ShowPic2(); 
			  textBox1.Text="Official Name Grand Duchy of Luxembourg  Capital City Luxembourg (78,000)  Latitude/Longitude 49° 45'N, 6° 10'E  Languages Letzeburgish, German, French  Official Currency: the Euro Population 451,700 (2003 est.)  Religions Catholic, others  Land Area 2,585 sq km (998 sq miles)  Landforms A landlocked country of thick, green forests that cover rolling hills and low mountains. The northern region, (Oesling) is a ridged plateau, with land that suffers from bad soil composition, and remains (for the most part) unproductive. The Andrennes (low mountains) slice across its northern boder with Belgium. Burgplatz, the countrys highest point, stands at 1,843 ft. (559m).  Gotland, the southern region, is blessed with fertile soil and nourishing rivers.  Important rivers include the Alzette, Eisch, Moselle, Our and Sure. The largest lake is Haute Sure.  Land Divisions 3 districts, including: Diekirch, Grevenmacher, and Luxembourg"; 
			  textBox1.Show();
              break; 
              
           case "Macedonia":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Macedonia  Capital City Skopje (452,000)  Population 2,114,550  Latitude/Longitude 41° 50'N, 22° 00'E  Languages Macedonian, Albanian, others  Official Currency Macedonian Denar  Religions Eastern Orthodox, Musim, others  Land Area 25,715 sq km (9,929 sq miles)  Landforms Macedonia is an elevated plateau of large, rolling hills and deep valleys, completely disected and surrounded by mountains. The Dinaric Alps extend down into Macedonia, and the highest point is in the Korab Mountain range, at 9,066 ft. (2,764m).  Major lakes include Ohrid, Prespa (both shared with Albania) and Doiran. Lake Ohrid is the deepest lake in the Balkans (935 ft.)  The Vardar River divides the country; other rivers of note include the Bregalnica and Cma.  Land Divisions 34 counties and 123 municipalities"; 
			  textBox1.Show();
              break;  

           case "Madagascar":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Madagascar  Capital City Antananarivo  Languages French (official), Malagasy (official)  Official Currency Malagasy Franc  Religions Traditional beliefs, Christian, Muslim  Population 15,984,000  Land Area 581,540 sq km (224,533 sq miles)"; 
			  textBox1.Show();
              break;   

           case "Malawi":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Malawi  Capital City Lilongwe  Languages English (official), Chechewa (official), Chitumbuka (in the north), others  Official Currency Malawain Kwacha  Religions Protestant, Catholic, traditional beliefs  Population 10,554,000  Land Area 118,480 sq km (45,745 sq miles)"; 
			  textBox1.Show();
              break;   

           case "Malaysia":
              ShowPic2(); 
			  textBox1.Text="Official Name Malaysia  Population 24,014,000  Capital City Kuala Lumpur (1.4 mil) metro (3.7 mil) Languages Bahasa Melayu, English, others  Official Currency Ringgit  Religions Muslim, Buddhist, Christian, others  Land Area 328,550 sq km (126,855 sq miles)  Latitude/Longitude 3є 16N, 101є 17E"; 
			  textBox1.Show();
              break;   

           case "Maldives":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Maldives  Population 286,000  Capital City Malй (81,000)  Languages Maldivian Dhivehi, English  Official Currency Rufiyaa  Religions Sunni Muslim  Land Area 300 sq km (116 sq miles)  Latitude/Longitude 4є 17N, 73є 50E"; 
			  textBox1.Show();
              break;   

           case "Mali":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Mali  Capital City Bamako  Languages French (official), and local dialects  Official Currency CFA Franc  Religions Muslim, traditional beliefs  Population 11,000,000  Land Area 1,220,190 sq km (471,115 sq miles)"; 
			  textBox1.Show();
              break;   

           case "Malta":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Malta  Capital City Valletta Latitude/Longitude 35° 50'N, 14° 35'E  Languages Maltese (official), English (official)  Official Currency Maltese Lira  Religions Catholic, others  Population 402,000 (2003 est.)  Land Area 320 sq km (124 sq miles)  Landforms Mostly low, rocky land with rugged, steep coastal cliffs.  Land Divisions none"; 
			  textBox1.Show();
              break;   

           // The label uses the inverted "Malvinas, Islas" form and is a separate key from
           // "Falkland Islands" above. Each key matches only its own spelling.
           case "Malvinas, Islas":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           // The label is in the inverted "Man, Isle of" form, so "Isle of Man" matches nothing.
           case "Man, Isle of":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   

           case "Marshall Islands":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of the Marshall Islands  Population 53,800  Capital City Majuro (20,500)  Languages Marshallese, English  Official Currency US Dollar  Religions Protestant, others  Land Area 181 sq km (70 sq miles)  Latitude/Longitude 7є 12N, 171є 06E  Highest Point 32 ft. (10 m) on Likiep"; 
			  textBox1.Show();
              break;   

           case "Martinique":
              ShowPic2(); 
			  textBox1.Text="Official Name Martinique, a French overseas department  Population 391,000  Capital City Fort-de-France (97,000)  Languages French (official), Creole Patois  Latitude/Longitude 14є 40N, 61є 00W  Currency Euro  Religions Catholic (95%), others  Land Area 426 sq miles (1,060 sq km)  Landforms Martinique is dominated by single (active) volcano, Mt. Pelee. It stands at 4,583 ft. (1,397m).  The rugged terrain slopes to the sea, and there's very little lowland to be found. Tropical rain forests and mangrove swamps cover much of the coastal areas. A few small rivers drain the mountains, with the Lezarde the most significant."; 
			  textBox1.Show();
              break;   

           case "Mauritania":
              ShowPic2(); 
			  textBox1.Text="Official Name Islamic Republic of Mauritania  Capital City Nouakchott  Languages Arabic (official), and local dialects  Official Currency Ouguiya  Religions Muslim  Population 2,748,000  Land Area 1,025,520 sq km (395,593 sq miles)"; 
			  textBox1.Show();
              break;   

           case "Mauritius":
              ShowPic2(); 
			  textBox1.Text="Official Name Mauritius  Capital City Port Louis  Languages English (official), French, Hindi, others  Official Currency Mauritian Rupee  Religions Hindu, Christian, Muslim, others  Population 1,189,000  Land Area 1,860 sq km (718 sq miles)"; 
			  textBox1.Show();
              break;   

           // Mayotte's case leaves the box blank. The Comoros text mentions Mayotte, but that has
           // no effect on this case.
           case "Mayotte":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           case "Mexico":
              ShowPic2(); 
			  textBox1.Text="Official Name Mexico  Population 101,457,200  Capital City Mexico City (8.6 mil) metro (21.2 mil)  Languages Spanish, local indian dialects  Official Currency Mexican Peso Religions Catholic (89%), others  Land Area 1,908,690 sq km (736.945 sq miles), including (31) states and (1) federal district here  Latitude/Longitude 19° 43'N, 99° 14'W  Highest Point Volcan Pico de Orizaba, 18,410 ft. (5,611 m)"; 
			  textBox1.Show();
              break;     
                       
           // The label keeps the abbreviation "Fed." with its period and the trailing "of".
           case "Micronesia, Fed. States of":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           case "Moldova":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Moldova  Capital City Chisinau  Latitude/Longitude 47° 00'N, 29° 00'E  Languages Moldovan (official), Russian, others  Official Currency Moldovan Leu  Religions Easterm Orthodox  Population 4,762,000  Land Area 33,700 sq km (13,000 sq miles)  Landforms The land is hilly with a subtle slope south toward the Black Sea. Important rivers include the Nistru, Byk, and the Prut which forms its entire western border with Romania.  Land Divisions 10 juletule, 1 municipality* and 1 autonomous unit**; including: Balti, Cahul, Chisinau, Chisinau*, Dubasari, Edinet, Gagauzia**, Lapusna, Orhei, Soroca, Tighina and Ungheni"; 
			  textBox1.Show();
              break; 
                         
           case "Mongolia":
              ShowPic2(); 
			  textBox1.Text="Official Name Mongolia  Population 2,712,435  Capital City Ulaanbaator (808,000)  Languages Khalkha Mongolian, Turkic, Russian  Official Currency Togrogs/Tugriks  Religions Buddhism, Muslim, others  Land Area 1,565,000 sq km (604,247 sq miles)  Latitude/Longitude 47є 93N, 106є 91E"; 
			  textBox1.Show();
              break;  
                          
           case "Montserrat":
              ShowPic2(); 
			  textBox1.Text="Official Name Montserrat, British dependent territory, claimed 1632  Capital City Plymouth (abandoned in 1997) Note that temporary government buildings have been built along the northwest edge of the island.  Languages English (official)  Official Currency East Caribbean Dollar  Religions Catholic, Anglican, others  Population 7,300  Land Area 102 sq km  Latitude/Longitude 16є 45N, 62є 42W "; 
			  textBox1.Show();
              break;  
                          
           case "Morocco":
              ShowPic2(); 
			  textBox1.Text="Official Name Kingdom of Morocco  Capital City Rabat  Languages Arabic (official), French, others  Official Currency Moroccan Dirham  Religions Muslim, traditional beliefs  Population 30,646,000  Land Area 446,300 sq km (172,316 sq miles)"; 
			  textBox1.Show();
              break;   
                         
           case "Mozambique":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Mozambique  Capital City Maputo  Languages Portuguese (official), other dialects  Official Currency Metical  Religions Traditional beliefs, Christian, Muslim  Population 19,411,000  Land Area 784,090 sq km (302,737 sq miles)"; 
			  textBox1.Show();
              break;   
                       
           // The parenthesised part is part of the key. "Myanmar" or "Burma" alone matches no
           // case.
           case "Myanmar (Burma)":
              // The literal starts with a space and carries a long note before the first field.
              // All of it is one string shown in one font, with no separate place for the note.
              ShowPic2(); 
			  textBox1.Text=" Official Name Union of Burma: Note: Since 1989 the military authorities in Burma have promoted the name Myanmar as a conventional name for their state. This decision was not (and is not) approved by any sitting legislature in Burma, and is not accepted by the U.S. However, the name Myanmar is widely accepted by numerous countries, and by the United Nations.  Population 43,000,500  Capital City Rangoon (Yangon) (4.1 million)  Languages Burmese (Myanmar), local dialects  Official Currency Kyat  Religions Buddhist (90%), others  Land Area 657,540 sq km (253,876 sq miles)  Latitude/Longitude 16є 79N, 96є 15E"; 
			  textBox1.Show();
              break;     
                        
           case "Namibia":
              ShowPic2(); 
			  textBox1.Text="Official Name The Republic of Namibia  Capital City Windhoek  Languages English, German, local languages  Official Currency Namibian Dollar  Religions Christian, traditional beliefs  Population 1,940,000  Land Area 824,290 sq km (318,260 sq miles)"; 
			  textBox1.Show();
              break;   
                        
           case "Nauru":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Nauru  Population 11,500  Capital City No official capital. All government offices located in the Yaren District (4,900)  Languages Nauruan (official), English  Official Currency Australian Dollar  Religions Christian  Land Area 21 sq km (8 sq miles)  Latitude/Longitude 0є 55S, 166є 91E  Highest Point 225 ft. (69 m)"; 
			  textBox1.Show();
              break;  
                          
           case "Nepal":
              ShowPic2(); 
			  textBox1.Text="Official Name Kingdom of Nepal  Population 25,836,000  Capital City Kathmandu metro (1.2 million)  Languages Nepali (official), local dialects  Official Currency Nepalese Rupee  Religions Hinduism (86%), Buddhist, Muslim  Latitude/Longitude 27є 71N, 85є 31E  Land Area 136,800 sq km (52,818 sq miles)"; 
			  textBox1.Show();
              break;  
                          
           case "Netherlands Antilles":
              ShowPic2(); 
			  textBox1.Text="Official Name Netherlands Antilles, an autonomous part of the Kingdom of the Netherlands  Capital City Willemstad, Curacao  Languages Dutch (official), English, others  Official Currency Netherlands Antillean Guilder  Religions Baptist, Catholic, Protestant, others  Population 216,000  Land Area 960 sq km"; 
			  textBox1.Show();
              break;  
                           
           // The label uses the inverted "Netherlands, the" form. It is a different key from
           // "Netherlands Antilles" just above.
           case "Netherlands, the":
              ShowPic2(); 
			  textBox1.Text="Official Name Kingdom of the Netherlands Capital City Amsterdam (738,000)  Latitude/Longitude 52° 30'N, 5° 45'E  Languages Dutch (official) although Fries is spoken in Friesland and a local dialect is used in the Limburg province.  Official Currency: the Euro Population 16,407,000  Religions Catholic, Protestant, others  Land Area 33,920 sq km (13,097 sq miles)  Lowest Pt. Nieuwerkerk ann den Ijssel (-6.74 m)  Highest Pt. (mainland) Vaalserberg (322 m)  Highest Pt. in the Netherland Antilles Mt. Scenery on the Caribbean island of Saba at (871 m)  Landforms The land is flat, with over 25% of it below sea level. The balance of land averages only 37' above sea level. Much of the land that was once below sea level is today reclaimed and protected by 1,500 miles of dikes. There are some hills in southeast  Significant and useful rivers include the Schelde, Meuse, Rhine (Neder Rijn), Lek and Waal.  Land Divisions 12 provinces"; 
			  textBox1.Show();
              break;   
                        
           case "New Caledonia":
              ShowPic2(); 
			  textBox1.Text="Official Name New Caledonia, a French overseas department, claimed 1853  Capital City Noumйa  Languages French, Melanesian-Polynesian dialects  Official Currency Comptoirs Francais du Pacifique franc  Religions Catholic, Protestant, others  Population 207,858 (July 2002 est.)  Latitude/Longitude 21є 30S, 165є 30E  Land Area 18,575 sq km (7,174 sq miles)"; 
			  textBox1.Show();
              break;   
                         
           // A leading space indents the first line here as well. Apart from that, the entry
           // follows the short pattern of name, population, capital, languages, currency,
           // religions, area, coordinates and highest point.
           case "New Zealand":
              ShowPic2(); 
			  textBox1.Text=" Official Name The Dominion of New Zealand  Population 4,040,000  Capital City Wellington (169,000)  Languages English (official), Maori (official)  Official Currency New Zealand Dollar  Religions Anglican, Presbyterian, Catholic, others  Land Area 268,670 sq km (103,733 sq miles)  Latitude/Longitude 41є 00S, 174є 00E  Highest Point Mt. Cook, 12,315 ft. (3,764 m)"; 
			  textBox1.Show();
              break;  
                          
           case "Nicaragua":
              ShowPic2(); 
			  textBox1.Text="Official Name Republic of Nicaragua  Population 5,777,700  Capital City Managua (1.15 million)  Languages Spanish (official)  Official Currency Cordoba  Religions Catholic, others  Land Area 111,750 sq km (45,849 sq miles)  Latitude/Longitude 12є 15N, 86є 27W  Highest Point Pico Mogoton, 6,913 ft. (2,107 m)"; 
			  textBox1.Show();
              break;   
                        
           // From this case to the end of the switch, every entry sets an empty fact string. These
           // countries get the picture call and an empty, visible text box. Filling one in means
           // replacing its empty literal with the text.
           case "Niger":
              // "Niger" and "Nigeria" differ only by the ending. Ordinal whole-string matching
              // keeps them apart, so "Niger" never reaches the Nigeria case, and the longer name
              // never reaches this one.
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           // Nigeria also assigns an empty string, but ShowPic2() still runs, so a country can
           // have its picture with no text at all.
           case "Nigeria":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           // Trace for Name2 = "Niue": the box is cleared, DrawImage2 is shown, ShowPic2() is
           // called, Text stays empty and Show() makes the blank box visible. Nothing in this
           // method tells it apart from any other empty entry.
           case "Niue":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           // This key spells out "Islands", while "Wallis & Futuna Is." and "Svalbard & Jan Mayen
           // Is." abbreviate it. Each label keeps its own form, and Name2 must follow it exactly.
           case "Northern Mariana Islands":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "Norway":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Oman":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Pakistan":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                         
           // "Palau" and "Palestine (Occ.Terr.)" begin with the same letters but are whole,
           // different keys, so neither name selects the other's case.
           case "Palau":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           // The parenthesised "(Occ.Terr.)", with its periods and no spaces, is part of the key.
           case "Palestine (Occ.Terr.)":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "Panama":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Papua New Guinea":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Paraguay":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Peru":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Philippines":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                         
           case "Pitcairn":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           case "Poland":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           case "Portugal":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           // This label and "USA - Puerto Rico" further down are distinct strings, so both compile
           // as separate cases. Each is reached only by its own exact spelling.
           case "Puerto Rico (USA)":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           case "Qatar":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           // The key is written without accents. Ordinal comparison treats an accented letter as a
           // different character, so an accented spelling in Name2 matches no case.
           case "Reunion":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "Romania":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Russia":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Rwanda":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           // The label spells out "Saint". A Name2 using "St." instead reaches none of the "Saint
           // ..." cases.
           case "Saint Helena":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           // This key uses "and", while the next two "Saint" keys use "&". Each label has to be
           // matched with its own connective.
           case "Saint Kitts and Nevis":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           case "Saint Lucia":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           case "Saint Pierre & Miquelon":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           // The key ends at "the" with nothing after it, and it uses "&" rather than "and". Name2
           // must match this text exactly.
           case "Saint Vincent & the":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           // "Samoa" and "American Samoa" are separate keys. A Name2 of "American Samoa" runs only
           // the earlier case, and "Samoa" runs only this one.
           case "Samoa":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "San Marino":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           // This key has no accent marks. A Name2 written with them holds different characters
           // and reaches no case.
           case "Sao Tome and Principe":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           case "Saudi Arabia":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           case "Senegal":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           // The combined name is a single key, so "Serbia" or "Montenegro" on its own matches
           // nothing.
           case "Serbia and Montenegro":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "Seychelles":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "Sierra Leone":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           case "Singapore":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           case "Slovakia":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Slovenia":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           case "Solomon Islands":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           case "Somalia":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           case "South Africa":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "Spain":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Sri Lanka":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           case "Sudan":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "Suriname":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           // The key uses "&" and the abbreviation "Is." with its period. "Svalbard and Jan Mayen
           // Islands" matches nothing.
           case "Svalbard & Jan Mayen Is.":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Swaziland":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           case "Sweden":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "Switzerland":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           case "Syria":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Taiwan":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Tajikistan":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Tanzania":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           case "Thailand":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           // Like "Guinea-Bissau", this key contains a hyphen. "East Timor", or "Timor Leste" with
           // a space, matches no case.
           case "Timor-Leste":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Togo":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           case "Tokelau":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           case "Tonga":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                           
           case "Trinidad & Tobago":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Tunisia":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Turkey":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           case "Turkmenistan":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Tuvalu":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           // The periods in "U.S." are part of the key. "US Virgin Islands" matches nothing, and
           // neither does the "British Virgin Islands" key.
           case "U.S. Virgin Islands":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           case "Uganda":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           case "Ukraine":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           // Only the full "United Arab Emirates" reaches this case; an abbreviation such as "UAE"
           // in Name2 matches no label.
           case "United Arab Emirates":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                          
           // The key is "United Kingdom" exactly, so short forms in Name2 such as "UK" reach no
           // case.
           case "United Kingdom":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Uruguay":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           // The match is case-sensitive, so only the upper-case "USA" reaches this case.
           case "USA":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;  
                           
           // This label contains spaces around the hyphen. A Name2 without them matches no case.
           case "USA - Puerto Rico":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Uzbekistan":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           case "Vanuatu":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Venezuela":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break; 
                          
           // The key is one word, so "Viet Nam" with a space matches nothing.
           case "Vietnam":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           // "Is." with its period and "&" are both part of this key. "Wallis and Futuna Islands"
           // reaches no case.
           case "Wallis & Futuna Is.":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Yemen":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           case "Zambia":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              break;   
                        
           // The order of cases has no effect on which one runs, so a new country can be added
           // anywhere in the switch. It only needs a label not already used and the same
           // ShowPic2(), Text, Show(), break sequence.
           case "Zimbabwe":
              ShowPic2(); 
			  textBox1.Text="";
			  textBox1.Show();
              // C# also requires the last section of a switch to end without falling off its end,
              // so this final break is needed even though no case follows.
              break;   
                        
         }
      }  		
	}
}
