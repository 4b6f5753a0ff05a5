/*
 * Turns the mod's interface keys into Russian, Ukrainian or English text, and also asks the game's
 * own localization to translate game tokens. T picks a table from the game's selected language at
 * the moment of each call. It looks in that table first, then in English, and finally returns the
 * key itself, so a non-null key always yields some string. F feeds T's text through string.Format,
 * and Has only checks the English table. Game bypasses the three tables and returns null whenever
 * the game gave no usable translation. Nothing caches the language, so a change in the game's
 * settings affects the very next lookup.
 */
using System.Collections.Generic;

namespace WorldAtlas
{
    /// <summary>
    /// Свой словарь перевода на три языка игры.
    ///
    /// Язык берём из игровой Localization.instance. Если текущего языка нет в словаре
    /// (шведский и т. п.) — английский, а не голые ключи.
    /// </summary>
    internal static class L
    {
        /// <summary>Выбранный язык игры; при ошибке — английский.</summary>
        private static string Lang
        {
            // The getter queries the game every time it is read and stores nothing. A language
            // switched in the game's settings therefore shows up on the next T or F call without
            // any reset.
            get
            {
                // Three cases end in "English": Localization.instance is null (the ?. yields null
                // and ?? takes over), GetSelectedLanguage returns null, or the call throws any
                // exception, which the catch below swallows. Otherwise the game's language name is
                // passed through unchanged, for example "Russian", for Current to match against.
                try { return Localization.instance?.GetSelectedLanguage() ?? "English"; }
                catch { return "English"; }
            }
        }

        /// <summary>
        /// Only Ru and Uk are chosen by name; every other language gets En.
        /// </summary>
        private static Dictionary<string, string> Current
        {
            // Each read of Current reads Lang afresh, so two consecutive T calls can use different
            // tables if the game's language changed between them. The getter hands back one of the
            // three shared static dictionaries itself, not a copy.
            get
            {
                // Lang is read once into a local so that both comparisons below test the same
                // value and the game is asked only once per lookup.
                string lang = Lang;
                // The == comparison on strings is ordinal and case-sensitive. Only the exact name
                // "Russian" selects Ru; a value such as "russian" or one with surrounding spaces
                // falls through to En.
                if (lang == "Russian") return Ru;
                // The same exact-match rule applies to "Ukrainian". The Russian test runs first,
                // but no single value can equal both names, so the order of the two checks never
                // changes the result.
                if (lang == "Ukrainian") return Uk;
                // Every other name lands here, including "English", names like "Swedish" and the
                // "English" fallback that Lang produces on failure. Supporting another language
                // with its own text takes a new dictionary and a matching branch above this line.
                return En;
            }
        }

        /// <summary>
        /// Only the English table is consulted. Has therefore answers whether the key is a known
        /// interface key, not whether the current language has its own text. A key missing from Ru
        /// but present in En reports true, because T would fall back to the English text. A key
        /// present only in Ru or Uk reports false. A null key makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public static bool Has(string key) => En.ContainsKey(key);

        /// <summary>
        /// The lookup order is current language, then English, then the raw key, so a missing
        /// translation degrades to visible text instead of failing. With Russian selected, "title"
        /// yields "Атлас мира". A key absent from Ru but present in En yields the English text. An
        /// unknown key such as "foo" comes back as "foo". A null key throws from TryGetValue, since
        /// nothing here catches it.
        /// </summary>
        public static string T(string key)
        {
            // Current is evaluated here once per call, which in turn asks the game for its
            // language. The out variable s is reused by the English lookup on the next line. The
            // tables are built with indexer initializers, so a key written twice in one table
            // silently keeps its later value rather than raising an error.
            if (Current.TryGetValue(key, out string s)) return s;
            // When Current is already En, this second lookup repeats the first and fails again,
            // which is harmless. It only produces a result when the selected table is Ru or Uk and
            // that table lacks the key.
            if (En.TryGetValue(key, out s)) return s;    // нет перевода — по-английски
            // This is reached only when even the English table lacks the key. The key name itself
            // then appears in the interface, which points directly at the entry that needs to be
            // added to En.
            return key;
        }

        /// <summary>
        /// The text from T serves as the composite format string, and args fill its numbered
        /// placeholders. With Ukrainian selected, F("status_count", 42) gives "Локацій: 42" and
        /// F("distance", 120) gives "120 м від тебе". Extra arguments beyond the placeholders the
        /// text uses are ignored by string.Format. An unknown key without braces passes through as
        /// the key itself.
        /// </summary>
        public static string F(string key, params object[] args)
        {
            // string.Format throws FormatException when a placeholder index has no matching
            // argument or the text has unbalanced braces. The catch then returns the unformatted
            // text. For example, F("seed") with no arguments and English selected shows "Seed:
            // {0}" instead of propagating the exception to the caller. On that path T runs twice,
            // and so reads the game's language twice.
            try { return string.Format(T(key), args); }
            catch { return T(key); }
        }

        /// <summary>
        /// Перевод игрового токена через локализацию самой игры.
        /// Возвращает null, если перевода нет: пустая строка, строка в «[...]»
        /// или сам токен без изменений.
        /// </summary>
        public static string Game(string token)
        {
            // A null or empty token returns null before the game is touched. So does a missing
            // Localization.instance. Unlike T, this method never substitutes a fallback string, so
            // every caller must handle null itself.
            if (string.IsNullOrEmpty(token) || Localization.instance == null) return null;
            // This uses the game's own localization and catalogue, so the result follows the
            // game's language and has nothing to do with the Ru, En and Uk tables in this class.
            // Localization.instance is read again here rather than kept from the check on the
            // previous line.
            string s = Localization.instance.Localize(token);
            // Three results count as untranslated: an empty or null string, one whose first
            // character is "[", and the token echoed back unchanged under an ordinal comparison.
            // Because the bracket test looks only at the start, any returned text beginning with
            // "[" is treated as missing. For example, localizing "$item_x" and getting "$item_x"
            // back yields null.
            if (string.IsNullOrEmpty(s) || s.StartsWith("[") || s == token) return null;
            // Only text that passed all three checks reaches this line. A non-null result is
            // therefore a non-empty string that differs from the token and does not begin with
            // "[".
            return s;
        }

        // ================== Русский ==================
        private static readonly Dictionary<string, string> Ru = new Dictionary<string, string>
        {
            ["zoom_scaling"] = "Значки уменьшаются при отдалении карты",
            ["zoom_min"] = "Размер на всей карте",
            ["cat_mixed"] = "В разных биомах",
            ["collapse_all"] = "Свернуть все",
            ["expand_all"] = "Развернуть все",
            ["mark_found"] = "Отмечать найденные",
            ["hide_found"] = "Скрыть найденные",
            ["hdr_crossed"] = "Зачёркнутые локации",
            ["cross_click"] = "ЛКМ по значку на карте — зачеркнуть",
            ["share_crossed"] = "Общие зачёркивания для всех на сервере",
            ["hide_crossed"] = "Скрыть зачёркнутые",
            ["crossed_hint"] = "Кликни левой кнопкой по значку локации на большой карте — он зачеркнётся у тебя и у всех на сервере. Повторный клик снимает зачёркивание. Друг зачеркнул — зачеркнётся и у тебя. Сохраняется вместе с миром.",
            ["crossed_count"] = "Зачёркнуто: {0}",
            ["crossed_on"] = "Зачёркнуто: {0}",
            ["crossed_off"] = "Снято зачёркивание: {0}",
            ["found_count"] = "Найдено: {0}",
            ["hdr_found"] = "Найденные локации",
            ["share_found"] = "Общие находки с друзьями на сервере",
            ["found_radius"] = "Радиус находки, м",
            ["found_hint"] = "Подошёл к локации ты или друг — она отмечается найденной у всех и сохраняется вместе с миром. На выделенном сервере мод должен стоять и на сервере.",
            ["loc_dyrnwyn"] = "Части Дирнвина",
            ["loc_bearcave"] = "Медвежья пещера",
            ["loc_geyser"] = "Гейзер",
            ["loc_bonepile"] = "Злая куча костей",
            ["loc_bodypile"] = "Куча тел",
            ["loc_charredstone"] = "Обугленный камень",
            ["loc_fulingtower"] = "Башня фулингов",
            ["loc_tower_swamp"] = "Болотная башня",
            ["loc_tower_mountain"] = "Горная башня",
            ["loc_mountaincabin"] = "Горная хижина",
            ["loc_outpost"] = "Заброшенный аванпост",
            ["loc_dn_camp"] = "Лагерь Глубокого севера",
            ["loc_beehive"] = "Улей",
            ["loc_giantscrap"] = "Обломки великана",
            ["loc_sulfur"] = "Серная арка",
            ["loc_flametal"] = "Огненный металл",
            ["loc_vineberry"] = "Лозовая ягода",
            ["loc_ancientseed"] = "Древнее семя",
            ["loc_totem"] = "Тотем фулингов",
            ["loc_sealbreaker"] = "Часть печатеразрушителя",
            ["loc_bell"] = "Осколок колокола",
            ["loc_dn_winding"] = "Извилистые туннели",
            ["loc_dn_morkhalla"] = "Мёркхалла",
            ["loc_dn_village"] = "Деревня Глубокого севера",
            ["loc_dn_stavehall"] = "Ставкирка (зал)",
            ["loc_dn_icepond"] = "Ледяной пруд",
            ["loc_dn_memorial"] = "Мемориал",
            ["loc_dn_forge"] = "Кузница потенциала",
            ["game_art"] = "Трофеи и предметы из игры на значках боссов, данжей и ресурсов",
            ["site_icons"] = "Значки как на valheim-map.world (иначе трофеи из игры)",
            ["no_fog"] = "Без тумана войны",
            ["reveal_map"] = "Карта сразу открыта (без тумана войны)",
            ["reveal_hint"] = "Меняется только вид карты: что ты исследовал на самом деле, не трогается. Выключишь — туман вернётся.",
            ["loc_dn_boss"] = "Логово Калла (босс)",
            ["loc_farm"] = "Заброшенная ферма",
            ["loc_abandonedhouse"] = "Заброшенный дом",
            ["loc_greydwarfnest"] = "Гнездо грейдварфов",
            ["loc_swamphut"] = "Болотная хижина",
            ["loc_swampruin"] = "Болотные руины",
            ["loc_swampwell"] = "Болотный колодец",
            ["loc_stonetower"] = "Башня грейдварфов",
            ["loc_stonecircle"] = "Каменный круг",
            ["loc_stonehenge"] = "Мегалиты",
            ["loc_dolmen"] = "Дольмен",
            ["loc_grave"] = "Могила",
            ["loc_mountainwell"] = "Горный колодец",
            ["loc_waymarker"] = "Путевой камень",
            ["loc_dvergr_harbour"] = "Гавань двергров",
            ["loc_dvergr_lighthouse"] = "Маяк двергров",
            ["loc_dvergr_tower"] = "Башня двергров",
            ["loc_dvergr_excavation"] = "Шахта двергров",
            ["loc_dvergr_fort"] = "Форт двергров",
            ["loc_roadpost"] = "Придорожный столб",
            ["loc_viaduct"] = "Виадук",
            ["loc_statue"] = "Статуи",
            ["loc_giant_swords"] = "Мечи великанов",
            ["loc_rockspire"] = "Скальный шпиль",
            ["loc_dvergr"] = "Лагерь двергров",
            ["loc_charredtower"] = "Обугленная башня",
            ["loc_charredruins"] = "Обугленные руины",
            ["loc_fortressruins"] = "Руины крепости",
            ["loc_mystery"] = "Таинственное место",
            ["loc_volturenest"] = "Гнездо стервятников",
            ["loc_drakenest"] = "Яйца дракона",
            ["loc_infestedtree"] = "Заражённое дерево",
            ["loc_ruin"] = "Руины",
            ["panel_title"] = "Атлас",
            ["size_map"] = "На карте",
            ["size_minimap"] = "Миникарта",
            ["off"] = "выкл",
            ["map_panel"] = "Панель атласа на большой карте",
            ["size_hdr"] = "Размер значков локаций",
            ["radar_show_hidden"] = "Показать скрытые метки MapRadar",
            ["radar_hidden"] = "Метка MapRadar скрыта",
            ["radar_unhidden"] = "Метка MapRadar возвращена",
            ["radar_rmb_hide"] = "ПКМ — скрыть",
            ["radar_rmb_show"] = "ПКМ — вернуть",
            ["new_pin"] = "Новая метка",
            ["ok"] = "ОК",
            ["pin_removed"] = "Метка удалена",
            ["radar_pins"] = "Метки MapRadar",
            ["mod_pins"] = "Метки других модов",
            ["replace_map"] = "Отдельное окно атласа вместо обычной карты",
            ["replace_hint"] = "Обычно локации стоят прямо на карте игры, а слева — панель атласа. Если включить, клавиша карты из настроек игры откроет отдельное окно. Окно всегда открывается на F9.",
            ["map_hint_new"] = "ЛКМ — двигать · колесо — масштаб · ПКМ — новая метка / удалить свою · клик по своей метке — зачеркнуть",

            ["title"] = "Атлас мира",
            ["hub_desc"] = "Атлас мира: все локации, данжи и биомы, как на valheim-map.world",
            ["seed"] = "Сид: {0}",
            ["status_loading"] = "Загружаю локации…",
            ["status_noserver"] = "На сервере нет WorldAtlas: локации недоступны, карта биомов работает",
            ["status_count"] = "Локаций: {0}",
            ["status_generating"] = "Рисую карту… {0}%",
            ["search"] = "Поиск…",
            ["all"] = "Все",
            ["none"] = "Ничего",
            ["only_explored"] = "Только исследованное",
            ["dim_unexplored"] = "Затемнять неисследованное",
            ["players"] = "Игроки",
            ["my_pins"] = "Мои метки",
            ["labels"] = "Подписи",
            ["center_player"] = "К игроку",
            ["settings"] = "Настройки",
            ["you"] = "Ты",
            ["pin_added"] = "Метка на карте игры: {0}",
            ["put_pin"] = "Поставить метку",
            ["center"] = "Показать",
            ["distance"] = "{0} м от тебя",
            ["nearest"] = "Ближайшее: {0}",
            ["map_hint"] = "ЛКМ — двигать · колесо — масштаб · ПКМ — метка · клик по названию — ближайшее",
            ["nothing_here"] = "Ничего не найдено",

            ["biome_Meadows"] = "Луга", ["biome_BlackForest"] = "Чёрный лес", ["biome_Swamp"] = "Болото",
            ["biome_Mountain"] = "Горы", ["biome_Plains"] = "Равнины", ["biome_Mistlands"] = "Туманные земли",
            ["biome_AshLands"] = "Пепельные земли", ["biome_DeepNorth"] = "Глубокий север", ["biome_Ocean"] = "Океан",
            ["biome_Shallows"] = "Мелководье",

            ["cat_bosses"] = "Боссы", ["cat_traders"] = "Торговцы", ["cat_special"] = "Особые места",
            ["cat_dungeons"] = "Подземелья", ["cat_camps"] = "Поселения и лагеря",
            ["cat_resources"] = "Ресурсы", ["cat_other"] = "Прочее",

            ["loc_eikthyr"] = "Эйктюр", ["loc_elder"] = "Древний", ["loc_bonemass"] = "Массивная кость",
            ["loc_moder"] = "Модер", ["loc_yagluth"] = "Яглут", ["loc_queen"] = "Королева", ["loc_fader"] = "Фейдер",
            ["loc_haldor"] = "Халдор", ["loc_hildir"] = "Хильдир", ["loc_bogwitch"] = "Болотная ведьма",
            ["loc_start"] = "Стартовый алтарь", ["loc_vegvisir"] = "Вегвизир", ["loc_runestone"] = "Рунный камень",
            ["loc_burialchamber"] = "Погребальная камера", ["loc_sunkencrypt"] = "Затонувший склеп",
            ["loc_trollcave"] = "Пещера тролля", ["loc_frostcave"] = "Ледяная пещера",
            ["loc_infestedmine"] = "Заражённая шахта", ["loc_morgenhole"] = "Логово моргена",
            ["loc_fortress"] = "Обугленная крепость", ["loc_hildir_crypt"] = "Склеп Хильдир (сундук)",
            ["loc_hildir_cave"] = "Пещера Хильдир (сундук)", ["loc_hildir_fortress"] = "Крепость Хильдир (сундук)",
            ["loc_fulingcamp"] = "Деревня фулингов", ["loc_draugrvillage"] = "Деревня драугров",
            ["loc_ashruins"] = "Руины пепельных земель",
            ["loc_tarpit"] = "Смоляная яма", ["loc_giant"] = "Череп великана", ["loc_shipwreck"] = "Кораблекрушение",
            ["loc_firehole"] = "Огненная яма суртлингов", ["loc_leviathan"] = "Левиафан",
            ["loc_leviathan_lava"] = "Лавовый левиафан",

            ["tab_general"] = "Общие", ["tab_map"] = "Вид карты", ["tab_game"] = "Метки в игре",
            ["open_atlas"] = "Открыть атлас",
            ["enabled"] = "Мод включён",
            ["hotkey"] = "Клавиша атласа",
            ["press_key"] = "Нажми клавишу… (Esc — отмена)",
            ["quality"] = "Качество карты",
            ["q_low"] = "Низкое", ["q_med"] = "Среднее", ["q_high"] = "Высокое",
            ["quality_hint"] = "Карта рисуется один раз для мира и сохраняется на диск. Высокое качество рисуется дольше.",
            ["regen"] = "Перерисовать карту",
            ["use_icons"] = "Иконки (иначе цветные точки)",
            ["icon_size"] = "Размер иконок",
            ["labels_zoom"] = "Подписи при приближении",
            ["right_click"] = "ПКМ ставит метку на карту игры",
            ["hdr_view"] = "Отображение",
            ["hdr_atlas"] = "Атлас",
            ["hdr_cats"] = "Какие категории показывать",
            ["game_enabled"] = "Показывать локации на карте игры и миникарте",
            ["game_hint"] = "Эти метки не сохраняются в мир и не попадают в общую карту.",
            ["game_names"] = "Подписи у меток",
            ["game_only_explored"] = "Только в исследованных местах",
            ["max_pins"] = "Максимум меток",
            ["defaults"] = "По умолчанию",
            ["cancel"] = "Отменить",
            ["apply"] = "Применить",
            ["applied"] = "Сохранено",
            ["general_hint"] = "Атлас открывается клавишей или кнопкой «Открыть атлас». Чтобы видеть локации на сервере, мод должен стоять и на сервере.",
        };

        // ================== English ==================
        private static readonly Dictionary<string, string> En = new Dictionary<string, string>
        {
            ["zoom_scaling"] = "Icons shrink when the map is zoomed out",
            ["zoom_min"] = "Size on the whole map",
            ["cat_mixed"] = "Several biomes",
            ["collapse_all"] = "Collapse all",
            ["expand_all"] = "Expand all",
            ["mark_found"] = "Mark found",
            ["hide_found"] = "Hide found",
            ["hdr_crossed"] = "Crossed-out locations",
            ["cross_click"] = "Left-click an icon on the map to cross it out",
            ["share_crossed"] = "Share crossed-out locations with everyone on the server",
            ["hide_crossed"] = "Hide crossed-out",
            ["crossed_hint"] = "Left-click a location icon on the large map to cross it out for you and everyone on the server. Click again to remove the cross. When a friend crosses one out, it is crossed out for you too. Saved with the world.",
            ["crossed_count"] = "Crossed out: {0}",
            ["crossed_on"] = "Crossed out: {0}",
            ["crossed_off"] = "Cross removed: {0}",
            ["found_count"] = "Found: {0}",
            ["hdr_found"] = "Found locations",
            ["share_found"] = "Share found locations with friends on the server",
            ["found_radius"] = "Find radius, m",
            ["found_hint"] = "When you or a friend get close to a location, it is marked as found for everyone and saved with the world. On a dedicated server the mod must be installed on the server too.",

            ["loc_dyrnwyn"] = "Dyrnwyn pieces",
            ["loc_bearcave"] = "Bear cave",
            ["loc_geyser"] = "Geyser",
            ["loc_bonepile"] = "Evil bone pile",
            ["loc_bodypile"] = "Body pile",
            ["loc_charredstone"] = "Charred stone",
            ["loc_fulingtower"] = "Fuling tower",
            ["loc_tower_swamp"] = "Swamp tower",
            ["loc_tower_mountain"] = "Mountain tower",
            ["loc_mountaincabin"] = "Mountain cabin",
            ["loc_outpost"] = "Abandoned outpost",
            ["loc_dn_camp"] = "Deep North camp",
            ["loc_beehive"] = "Beehive",
            ["loc_giantscrap"] = "Giant scrap",
            ["loc_sulfur"] = "Sulfur arch",
            ["loc_flametal"] = "Flametal",
            ["loc_vineberry"] = "Vineberry",
            ["loc_ancientseed"] = "Ancient seed",
            ["loc_totem"] = "Fuling totem",
            ["loc_sealbreaker"] = "Sealbreaker piece",
            ["loc_bell"] = "Bell fragment",
            ["loc_dn_winding"] = "Winding Tunnels",
            ["loc_dn_morkhalla"] = "Mörkhalla",
            ["loc_dn_village"] = "Deep North village",
            ["loc_dn_stavehall"] = "Stave hall",
            ["loc_dn_icepond"] = "Ice pond",
            ["loc_dn_memorial"] = "Memorial site",
            ["loc_dn_forge"] = "Forge of Potential",

            ["game_art"] = "Game trophies and items on boss, dungeon and resource icons",
            ["site_icons"] = "valheim-map.world style icons (otherwise game trophies)",
            ["no_fog"] = "No fog of war",
            ["reveal_map"] = "Whole map revealed (no fog of war)",
            ["reveal_hint"] = "Only the look of the map changes: your real exploration is untouched. Turn it off and the fog comes back.",
            ["loc_dn_boss"] = "Kall's lair (boss)",
            ["loc_farm"] = "Abandoned farm",
            ["loc_abandonedhouse"] = "Abandoned house",
            ["loc_greydwarfnest"] = "Greydwarf nest",
            ["loc_swamphut"] = "Swamp hut",
            ["loc_swampruin"] = "Swamp ruins",
            ["loc_swampwell"] = "Swamp well",
            ["loc_stonetower"] = "Greydwarf tower",
            ["loc_stonecircle"] = "Stone circle",
            ["loc_stonehenge"] = "Megaliths",
            ["loc_dolmen"] = "Dolmen",
            ["loc_grave"] = "Grave",
            ["loc_mountainwell"] = "Mountain well",
            ["loc_waymarker"] = "Waymarker",
            ["loc_dvergr_harbour"] = "Dvergr harbour",
            ["loc_dvergr_lighthouse"] = "Dvergr lighthouse",
            ["loc_dvergr_tower"] = "Dvergr tower",
            ["loc_dvergr_excavation"] = "Dvergr mine",
            ["loc_dvergr_fort"] = "Dvergr fort",
            ["loc_roadpost"] = "Road post",
            ["loc_viaduct"] = "Viaduct",
            ["loc_statue"] = "Statues",
            ["loc_giant_swords"] = "Giant swords",
            ["loc_rockspire"] = "Rock spire",
            ["loc_dvergr"] = "Dvergr camp",
            ["loc_charredtower"] = "Charred tower",
            ["loc_charredruins"] = "Charred ruins",
            ["loc_fortressruins"] = "Fortress ruins",
            ["loc_mystery"] = "Place of mystery",
            ["loc_volturenest"] = "Volture nest",
            ["loc_drakenest"] = "Dragon eggs",
            ["loc_infestedtree"] = "Infested tree",
            ["loc_ruin"] = "Ruins",
            ["panel_title"] = "Atlas",
            ["size_map"] = "Map",
            ["size_minimap"] = "Minimap",
            ["off"] = "off",
            ["map_panel"] = "Atlas panel on the large map",
            ["size_hdr"] = "Location icon size",
            ["radar_show_hidden"] = "Show hidden MapRadar pins",
            ["radar_hidden"] = "MapRadar pin hidden",
            ["radar_unhidden"] = "MapRadar pin restored",
            ["radar_rmb_hide"] = "RMB — hide",
            ["radar_rmb_show"] = "RMB — restore",
            ["new_pin"] = "New pin",
            ["ok"] = "OK",
            ["pin_removed"] = "Pin removed",
            ["radar_pins"] = "MapRadar pins",
            ["mod_pins"] = "Other mods' pins",
            ["replace_map"] = "Separate atlas window instead of the game map",
            ["replace_hint"] = "By default locations sit right on the game map with the atlas panel on the left. Turn this on to open the separate window with the map key from the game's settings. F9 always opens the window.",
            ["map_hint_new"] = "LMB — pan · wheel — zoom · RMB — new pin / remove yours · click your pin — cross it out",

            ["title"] = "World Atlas",
            ["hub_desc"] = "World Atlas: every location, dungeon and biome, like valheim-map.world",
            ["seed"] = "Seed: {0}",
            ["status_loading"] = "Loading locations…",
            ["status_noserver"] = "WorldAtlas is not installed on the server: no locations, biome map still works",
            ["status_count"] = "Locations: {0}",
            ["status_generating"] = "Drawing map… {0}%",
            ["search"] = "Search…",
            ["all"] = "All",
            ["none"] = "None",
            ["only_explored"] = "Explored only",
            ["dim_unexplored"] = "Dim unexplored",
            ["players"] = "Players",
            ["my_pins"] = "My pins",
            ["labels"] = "Labels",
            ["center_player"] = "To player",
            ["settings"] = "Settings",
            ["you"] = "You",
            ["pin_added"] = "Pin added to game map: {0}",
            ["put_pin"] = "Add pin",
            ["center"] = "Show",
            ["distance"] = "{0} m from you",
            ["nearest"] = "Nearest: {0}",
            ["map_hint"] = "LMB — pan · wheel — zoom · RMB — pin · click a name — nearest",
            ["nothing_here"] = "Nothing found",

            ["biome_Meadows"] = "Meadows", ["biome_BlackForest"] = "Black Forest", ["biome_Swamp"] = "Swamp",
            ["biome_Mountain"] = "Mountain", ["biome_Plains"] = "Plains", ["biome_Mistlands"] = "Mistlands",
            ["biome_AshLands"] = "Ashlands", ["biome_DeepNorth"] = "Deep North", ["biome_Ocean"] = "Ocean",
            ["biome_Shallows"] = "Shallows",

            ["cat_bosses"] = "Bosses", ["cat_traders"] = "Traders", ["cat_special"] = "Special places",
            ["cat_dungeons"] = "Dungeons", ["cat_camps"] = "Villages & camps",
            ["cat_resources"] = "Resources", ["cat_other"] = "Other",

            ["loc_eikthyr"] = "Eikthyr", ["loc_elder"] = "The Elder", ["loc_bonemass"] = "Bonemass",
            ["loc_moder"] = "Moder", ["loc_yagluth"] = "Yagluth", ["loc_queen"] = "The Queen", ["loc_fader"] = "Fader",
            ["loc_haldor"] = "Haldor", ["loc_hildir"] = "Hildir", ["loc_bogwitch"] = "Bog Witch",
            ["loc_start"] = "Starting altar", ["loc_vegvisir"] = "Vegvisir", ["loc_runestone"] = "Runestone",
            ["loc_burialchamber"] = "Burial chamber", ["loc_sunkencrypt"] = "Sunken crypt",
            ["loc_trollcave"] = "Troll cave", ["loc_frostcave"] = "Frost cave",
            ["loc_infestedmine"] = "Infested mine", ["loc_morgenhole"] = "Morgen hole",
            ["loc_fortress"] = "Charred fortress", ["loc_hildir_crypt"] = "Hildir's crypt (chest)",
            ["loc_hildir_cave"] = "Hildir's cave (chest)", ["loc_hildir_fortress"] = "Hildir's fortress (chest)",
            ["loc_fulingcamp"] = "Fuling village", ["loc_draugrvillage"] = "Draugr village",
            ["loc_ashruins"] = "Ashlands ruins",
            ["loc_tarpit"] = "Tar pit", ["loc_giant"] = "Giant skull", ["loc_shipwreck"] = "Shipwreck",
            ["loc_firehole"] = "Surtling fire hole", ["loc_leviathan"] = "Leviathan",
            ["loc_leviathan_lava"] = "Lava leviathan",

            ["tab_general"] = "General", ["tab_map"] = "Map view", ["tab_game"] = "In-game pins",
            ["open_atlas"] = "Open atlas",
            ["enabled"] = "Mod enabled",
            ["hotkey"] = "Atlas key",
            ["press_key"] = "Press a key… (Esc — cancel)",
            ["quality"] = "Map quality",
            ["q_low"] = "Low", ["q_med"] = "Medium", ["q_high"] = "High",
            ["quality_hint"] = "The map is drawn once per world and saved to disk. High quality takes longer.",
            ["regen"] = "Redraw map",
            ["use_icons"] = "Icons (otherwise colored dots)",
            ["icon_size"] = "Icon size",
            ["labels_zoom"] = "Labels when zoomed in",
            ["right_click"] = "RMB adds a pin to the game map",
            ["hdr_view"] = "Display",
            ["hdr_atlas"] = "Atlas",
            ["hdr_cats"] = "Categories to show",
            ["game_enabled"] = "Show locations on the game map and minimap",
            ["game_hint"] = "These pins are not saved to the world and never get into a shared map.",
            ["game_names"] = "Pin labels",
            ["game_only_explored"] = "Explored areas only",
            ["max_pins"] = "Max pins",
            ["defaults"] = "Defaults",
            ["cancel"] = "Cancel",
            ["apply"] = "Apply",
            ["applied"] = "Saved",
            ["general_hint"] = "Open the atlas with the key or the «Open atlas» button. To see locations on a server, the mod must be installed on the server too.",
        };

        // ================== Українська ==================
        private static readonly Dictionary<string, string> Uk = new Dictionary<string, string>
        {
            ["zoom_scaling"] = "Значки зменшуються при віддаленні карти",
            ["zoom_min"] = "Розмір на всій карті",
            ["cat_mixed"] = "У різних біомах",
            ["collapse_all"] = "Згорнути всі",
            ["expand_all"] = "Розгорнути всі",
            ["mark_found"] = "Позначати знайдені",
            ["hide_found"] = "Сховати знайдені",
            ["hdr_crossed"] = "Закреслені локації",
            ["cross_click"] = "ЛКМ по значку на мапі — закреслити",
            ["share_crossed"] = "Спільні закреслення для всіх на сервері",
            ["hide_crossed"] = "Сховати закреслені",
            ["crossed_hint"] = "Клацни лівою кнопкою по значку локації на великій мапі — він закреслиться в тебе й у всіх на сервері. Повторний клік знімає закреслення. Друг закреслив — закреслиться й у тебе. Зберігається разом зі світом.",
            ["crossed_count"] = "Закреслено: {0}",
            ["crossed_on"] = "Закреслено: {0}",
            ["crossed_off"] = "Знято закреслення: {0}",
            ["found_count"] = "Знайдено: {0}",
            ["hdr_found"] = "Знайдені локації",
            ["share_found"] = "Спільні знахідки з друзями на сервері",
            ["found_radius"] = "Радіус знахідки, м",
            ["found_hint"] = "Підійшов до локації ти чи друг — вона позначається знайденою в усіх і зберігається разом зі світом. На виділеному сервері мод має стояти й на сервері.",
            ["loc_dyrnwyn"] = "Частини Дірнвіна",
            ["loc_bearcave"] = "Ведмежа печера",
            ["loc_geyser"] = "Гейзер",
            ["loc_bonepile"] = "Зла купа кісток",
            ["loc_bodypile"] = "Купа тіл",
            ["loc_charredstone"] = "Обвуглений камінь",
            ["loc_fulingtower"] = "Вежа фулінгів",
            ["loc_tower_swamp"] = "Болотяна вежа",
            ["loc_tower_mountain"] = "Гірська вежа",
            ["loc_mountaincabin"] = "Гірська хатина",
            ["loc_outpost"] = "Покинутий аванпост",
            ["loc_dn_camp"] = "Табір Глибокої півночі",
            ["loc_beehive"] = "Вулик",
            ["loc_giantscrap"] = "Уламки велетня",
            ["loc_sulfur"] = "Сірчана арка",
            ["loc_flametal"] = "Вогняний метал",
            ["loc_vineberry"] = "Лозова ягода",
            ["loc_ancientseed"] = "Прадавнє насіння",
            ["loc_totem"] = "Тотем фулінгів",
            ["loc_sealbreaker"] = "Частина печатолама",
            ["loc_bell"] = "Уламок дзвона",
            ["loc_dn_winding"] = "Звивисті тунелі",
            ["loc_dn_morkhalla"] = "Мьоркхалла",
            ["loc_dn_village"] = "Село Глибокої півночі",
            ["loc_dn_stavehall"] = "Ставкірка (зала)",
            ["loc_dn_icepond"] = "Крижаний ставок",
            ["loc_dn_memorial"] = "Меморіал",
            ["loc_dn_forge"] = "Кузня потенціалу",
            ["game_art"] = "Трофеї та предмети з гри на значках босів, підземель і ресурсів",
            ["site_icons"] = "Значки як на valheim-map.world (інакше трофеї з гри)",
            ["no_fog"] = "Без туману війни",
            ["reveal_map"] = "Карта одразу відкрита (без туману війни)",
            ["reveal_hint"] = "Змінюється лише вигляд карти: що ти дослідив насправді, не чіпається. Вимкнеш — туман повернеться.",
            ["loc_dn_boss"] = "Лігво Калла (бос)",
            ["loc_farm"] = "Покинута ферма",
            ["loc_abandonedhouse"] = "Покинутий будинок",
            ["loc_greydwarfnest"] = "Гніздо грейдварфів",
            ["loc_swamphut"] = "Болотяна хатина",
            ["loc_swampruin"] = "Болотяні руїни",
            ["loc_swampwell"] = "Болотяний колодязь",
            ["loc_stonetower"] = "Вежа грейдварфів",
            ["loc_stonecircle"] = "Кам'яне коло",
            ["loc_stonehenge"] = "Мегаліти",
            ["loc_dolmen"] = "Дольмен",
            ["loc_grave"] = "Могила",
            ["loc_mountainwell"] = "Гірський колодязь",
            ["loc_waymarker"] = "Дороговказ",
            ["loc_dvergr_harbour"] = "Гавань двергів",
            ["loc_dvergr_lighthouse"] = "Маяк двергів",
            ["loc_dvergr_tower"] = "Вежа двергів",
            ["loc_dvergr_excavation"] = "Шахта двергів",
            ["loc_dvergr_fort"] = "Форт двергів",
            ["loc_roadpost"] = "Придорожній стовп",
            ["loc_viaduct"] = "Віадук",
            ["loc_statue"] = "Статуї",
            ["loc_giant_swords"] = "Мечі велетнів",
            ["loc_rockspire"] = "Скельний шпиль",
            ["loc_dvergr"] = "Табір двергів",
            ["loc_charredtower"] = "Обвуглена вежа",
            ["loc_charredruins"] = "Обвуглені руїни",
            ["loc_fortressruins"] = "Руїни фортеці",
            ["loc_mystery"] = "Таємниче місце",
            ["loc_volturenest"] = "Гніздо стерв'ятників",
            ["loc_drakenest"] = "Яйця дракона",
            ["loc_infestedtree"] = "Заражене дерево",
            ["loc_ruin"] = "Руїни",
            ["panel_title"] = "Атлас",
            ["size_map"] = "На карті",
            ["size_minimap"] = "Мінікарта",
            ["off"] = "вимк",
            ["map_panel"] = "Панель атласу на великій карті",
            ["size_hdr"] = "Розмір значків локацій",
            ["radar_show_hidden"] = "Показати приховані мітки MapRadar",
            ["radar_hidden"] = "Мітку MapRadar приховано",
            ["radar_unhidden"] = "Мітку MapRadar повернуто",
            ["radar_rmb_hide"] = "ПКМ — приховати",
            ["radar_rmb_show"] = "ПКМ — повернути",
            ["new_pin"] = "Нова мітка",
            ["ok"] = "ОК",
            ["pin_removed"] = "Мітку видалено",
            ["radar_pins"] = "Мітки MapRadar",
            ["mod_pins"] = "Мітки інших модів",
            ["replace_map"] = "Окреме вікно атласу замість звичайної карти",
            ["replace_hint"] = "Зазвичай локації стоять просто на карті гри, а ліворуч — панель атласу. Якщо увімкнути, клавіша карти з налаштувань гри відкриє окреме вікно. Вікно завжди відкривається на F9.",
            ["map_hint_new"] = "ЛКМ — рухати · коліщатко — масштаб · ПКМ — нова мітка / видалити свою · клік по своїй мітці — закреслити",

            ["title"] = "Атлас світу",
            ["hub_desc"] = "Атлас світу: усі локації, підземелля та біоми, як на valheim-map.world",
            ["seed"] = "Сід: {0}",
            ["status_loading"] = "Завантажую локації…",
            ["status_noserver"] = "На сервері немає WorldAtlas: локації недоступні, карта біомів працює",
            ["status_count"] = "Локацій: {0}",
            ["status_generating"] = "Малюю карту… {0}%",
            ["search"] = "Пошук…",
            ["all"] = "Усі",
            ["none"] = "Нічого",
            ["only_explored"] = "Лише досліджене",
            ["dim_unexplored"] = "Затемнювати недосліджене",
            ["players"] = "Гравці",
            ["my_pins"] = "Мої мітки",
            ["labels"] = "Підписи",
            ["center_player"] = "До гравця",
            ["settings"] = "Налаштування",
            ["you"] = "Ти",
            ["pin_added"] = "Мітка на карті гри: {0}",
            ["put_pin"] = "Поставити мітку",
            ["center"] = "Показати",
            ["distance"] = "{0} м від тебе",
            ["nearest"] = "Найближче: {0}",
            ["map_hint"] = "ЛКМ — рухати · коліщатко — масштаб · ПКМ — мітка · клік по назві — найближче",
            ["nothing_here"] = "Нічого не знайдено",

            ["biome_Meadows"] = "Луки", ["biome_BlackForest"] = "Чорний ліс", ["biome_Swamp"] = "Болото",
            ["biome_Mountain"] = "Гори", ["biome_Plains"] = "Рівнини", ["biome_Mistlands"] = "Туманні землі",
            ["biome_AshLands"] = "Попелясті землі", ["biome_DeepNorth"] = "Глибока північ", ["biome_Ocean"] = "Океан",
            ["biome_Shallows"] = "Мілководдя",

            ["cat_bosses"] = "Боси", ["cat_traders"] = "Торговці", ["cat_special"] = "Особливі місця",
            ["cat_dungeons"] = "Підземелля", ["cat_camps"] = "Поселення й табори",
            ["cat_resources"] = "Ресурси", ["cat_other"] = "Інше",

            ["loc_eikthyr"] = "Ейктюр", ["loc_elder"] = "Прадавній", ["loc_bonemass"] = "Кістяна маса",
            ["loc_moder"] = "Модер", ["loc_yagluth"] = "Яглут", ["loc_queen"] = "Королева", ["loc_fader"] = "Фейдер",
            ["loc_haldor"] = "Халдор", ["loc_hildir"] = "Хільдір", ["loc_bogwitch"] = "Болотяна відьма",
            ["loc_start"] = "Стартовий вівтар", ["loc_vegvisir"] = "Вегвізір", ["loc_runestone"] = "Руновий камінь",
            ["loc_burialchamber"] = "Поховальна камера", ["loc_sunkencrypt"] = "Затоплений склеп",
            ["loc_trollcave"] = "Печера троля", ["loc_frostcave"] = "Крижана печера",
            ["loc_infestedmine"] = "Заражена шахта", ["loc_morgenhole"] = "Лігво моргена",
            ["loc_fortress"] = "Обвуглена фортеця", ["loc_hildir_crypt"] = "Склеп Хільдір (скриня)",
            ["loc_hildir_cave"] = "Печера Хільдір (скриня)", ["loc_hildir_fortress"] = "Фортеця Хільдір (скриня)",
            ["loc_fulingcamp"] = "Село фулінгів", ["loc_draugrvillage"] = "Село драугрів",
            ["loc_ashruins"] = "Руїни попелястих земель",
            ["loc_tarpit"] = "Смоляна яма", ["loc_giant"] = "Череп велетня", ["loc_shipwreck"] = "Корабельна аварія",
            ["loc_firehole"] = "Вогняна яма суртлінгів", ["loc_leviathan"] = "Левіафан",
            ["loc_leviathan_lava"] = "Лавовий левіафан",

            ["tab_general"] = "Загальні", ["tab_map"] = "Вигляд карти", ["tab_game"] = "Мітки в грі",
            ["open_atlas"] = "Відкрити атлас",
            ["enabled"] = "Мод увімкнено",
            ["hotkey"] = "Клавіша атласу",
            ["press_key"] = "Натисни клавішу… (Esc — скасувати)",
            ["quality"] = "Якість карти",
            ["q_low"] = "Низька", ["q_med"] = "Середня", ["q_high"] = "Висока",
            ["quality_hint"] = "Карта малюється один раз для світу й зберігається на диск. Висока якість малюється довше.",
            ["regen"] = "Перемалювати карту",
            ["use_icons"] = "Іконки (інакше кольорові точки)",
            ["icon_size"] = "Розмір іконок",
            ["labels_zoom"] = "Підписи при наближенні",
            ["right_click"] = "ПКМ ставить мітку на карту гри",
            ["hdr_view"] = "Відображення",
            ["hdr_atlas"] = "Атлас",
            ["hdr_cats"] = "Які категорії показувати",
            ["game_enabled"] = "Показувати локації на карті гри та мінікарті",
            ["game_hint"] = "Ці мітки не зберігаються у світ і не потрапляють у спільну карту.",
            ["game_names"] = "Підписи міток",
            ["game_only_explored"] = "Лише в досліджених місцях",
            ["max_pins"] = "Максимум міток",
            ["defaults"] = "За замовчуванням",
            ["cancel"] = "Скасувати",
            ["apply"] = "Застосувати",
            ["applied"] = "Збережено",
            ["general_hint"] = "Атлас відкривається клавішею або кнопкою «Відкрити атлас». Щоб бачити локації на сервері, мод має стояти й на сервері.",
        };
    }
}
