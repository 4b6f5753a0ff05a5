/*
 * Turns location prefab names into shared LocType entries, then groups, sorts and labels those
 * types by biome. Classify checks an ordered rule table and resolves a prefab plus biome to a
 * built-in key. If no rule matches, it creates a type keyed on the prefab name with its trailing
 * digits removed, and gives it a readable name and a glyph. The result is cached in _byPrefab and
 * kept in the shared Types dictionary. A type's Category stays "b_Other" until AssignBiomes runs
 * over the placed Loc list, so all instances must be classified before that call. Rank and Compare
 * give the display order: rank group first, then the resolved name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WorldAtlas
{
    // A distinct location "type". For unknown prefabs we invent one keyed off the prefab name
    // so mods show up too.
    internal class LocType
    {
        /// <summary>
        /// For rule types this is the rule key, such as "eikthyr". For unmatched prefabs it is "x:"
        /// plus the stripped prefab name. The same string is the key into Types, FixedBiome and the
        /// rank table.
        /// </summary>
        public string Key;
        /// <summary>
        /// GetOrAdd sets this to "b_Other". It only becomes a real biome category when AssignBiomes
        /// runs.
        /// </summary>
        public string Category;
        /// <summary>
        /// Icon name taken from the first rule that created this key. It is null for rules that
        /// give none and for invented types.
        /// </summary>
        public string Icon;
        /// <summary>
        /// Token handed to L.Game when resolving Name. It is null for invented types and for most
        /// non-boss rules.
        /// </summary>
        public string GameToken;
        /// <summary>
        /// The prefab seen when this key was first created. Later prefabs that map to the same key
        /// leave it unchanged.
        /// </summary>
        public string SamplePrefab;
        /// <summary>
        /// Filled only for invented types, from Prettify of the stripped prefab name, and only the
        /// first time.
        /// </summary>
        public string Pretty;
        /// <summary>
        /// Nothing in this class increments this. ResetCounts sets it back to zero for every type.
        /// </summary>
        public int Count;
        /// <summary>
        /// True when a Rule produced the type, and false for the "x:" fallback types.
        /// </summary>
        public bool Builtin;
        /// <summary>
        /// Set only for invented types, by GuessGlyph. It stays null for rule-based types.
        /// </summary>
        public string Glyph;

        /// <summary>
        /// Resolved on each read, in a fixed order. A non-null L.Game(GameToken) result wins first.
        /// Next, a built-in type uses the "loc_" + Key text when L.Has reports it. Otherwise Pretty
        /// is used, then the raw Key. For example, an invented type with Key "x:Foo" and Pretty
        /// "Foo" yields "Foo" whenever the game lookup gives null.
        /// </summary>
        public string Name
        {
            get
            {
                var live = L.Game(GameToken);
                if (live != null) return live;
                if (Builtin && L.Has("loc_" + Key)) return L.T("loc_" + Key);
                return Pretty ?? Key;
            }
        }
    }

    /// <summary>
    /// One placed location instance. AssignBiomes reads Type and Biome from it, and Type is
    /// expected to come from Classify.
    /// </summary>
    internal class Loc
    {
        public string Prefab;
        public Vector3 Pos;
        public LocType Type;
        public bool Explored;
        public Heightmap.Biome Biome;
        public string FoundKey;
        public bool Found;
        public bool Crossed;
    }

    /// <summary>
    /// All state here is static and shared. Types and _byPrefab fill up over time, and ResetCounts
    /// only clears the counts, not these maps.
    /// </summary>
    internal static class Catalog
    {
        // Biome categories.
        public static readonly string[] Categories = new[]
        {
            "b_Meadows", "b_BlackForest", "b_Swamp", "b_Mountain", "b_Plains", "b_Ocean",
            "b_Mistlands", "b_AshLands", "b_DeepNorth", "b_Other",
        };

        /// <summary>
        /// "b_Other" gets its own text token. Any other "b_" string maps to "biome_" plus its
        /// suffix, so "b_Swamp" looks up "biome_Swamp". A string without the prefix is returned as
        /// is, and null returns an empty string.
        /// </summary>
        public static string CategoryName(string cat)
        {
            if (cat == "b_Other") return L.T("cat_mixed");   // wanders across biomes / can't be pinned to one
            if (cat != null && cat.StartsWith("b_")) return L.T("biome_" + cat.Substring(2));
            return cat ?? "";
        }
        /// <summary>
        /// Three categories have fixed colours. For the rest, the text after "b_" is parsed as a
        /// Heightmap.Biome name and passed to MapRenderer.BiomeColor; for example, "b_Plains"
        /// parses to Biome.Plains. A string that fails to parse gets neutral grey.
        /// </summary>
        public static Color CategoryColor(string cat)
        {
            if (cat == "b_Other")      return new Color32(200, 190, 160, 255);
            if (cat == "b_Mountain")   return new Color32(190, 215, 240, 255);
            if (cat == "b_DeepNorth")  return new Color32(160, 220, 245, 255);
            Heightmap.Biome b;
            if (cat != null && cat.StartsWith("b_") && Enum.TryParse(cat.Substring(2), out b)) return MapRenderer.BiomeColor(b);
            return new Color32(170, 170, 170, 255);
        }

        // Built-in types pinned to the biome you'd think of; everything else is judged from where
        // it actually ends up.
        private static readonly Dictionary<string, string> FixedBiome = new Dictionary<string, string>
        {
            { "eikthyr", "b_Meadows" },
            { "hildir", "b_Meadows" },
            { "start", "b_Meadows" },
            { "draugrvillage", "b_Meadows" },
            { "beehive", "b_Meadows" },
            { "dolmen", "b_Meadows" },
            { "farm", "b_Meadows" },
            { "elder", "b_BlackForest" },
            { "haldor", "b_BlackForest" },
            { "hildir_crypt", "b_BlackForest" },
            { "burialchamber", "b_BlackForest" },
            { "trollcave", "b_BlackForest" },
            { "greydwarfnest", "b_BlackForest" },
            { "stonetower", "b_BlackForest" },
            { "stonecircle", "b_BlackForest" },
            { "abandonedhouse", "b_BlackForest" },
            { "bonemass", "b_Swamp" },
            { "bogwitch", "b_Swamp" },
            { "sunkencrypt", "b_Swamp" },
            { "bonepile", "b_Swamp" },
            { "bodypile", "b_Swamp" },
            { "tower_swamp", "b_Swamp" },
            { "infestedtree", "b_Swamp" },
            { "ancientseed", "b_Swamp" },
            { "swamphut", "b_Swamp" },
            { "swampruin", "b_Swamp" },
            { "swampwell", "b_Swamp" },
            { "moder", "b_Mountain" },
            { "hildir_cave", "b_Mountain" },
            { "frostcave", "b_Mountain" },
            { "tower_mountain", "b_Mountain" },
            { "mountaincabin", "b_Mountain" },
            { "drakenest", "b_Mountain" },
            { "mountainwell", "b_Mountain" },
            { "waymarker", "b_Mountain" },
            { "yagluth", "b_Plains" },
            { "hildir_fortress", "b_Plains" },
            { "fulingtower", "b_Plains" },
            { "fulingcamp", "b_Plains" },
            { "outpost", "b_Plains" },
            { "tarpit", "b_Plains" },
            { "totem", "b_Plains" },
            { "stonehenge", "b_Plains" },
            { "shipwreck", "b_Ocean" },
            { "leviathan", "b_Ocean" },
            { "leviathan_lava", "b_AshLands" },
            { "firehole", "b_Swamp" },
            { "queen", "b_Mistlands" },
            { "infestedmine", "b_Mistlands" },
            { "dvergr_tower", "b_Mistlands" },
            { "dvergr_harbour", "b_Mistlands" },
            { "dvergr", "b_Mistlands" },
            { "dvergr_lighthouse", "b_Mistlands" },
            { "dvergr_fort", "b_Mistlands" },
            { "dvergr_excavation", "b_Mistlands" },
            { "giantscrap", "b_Mistlands" },
            { "giant", "b_Mistlands" },
            { "sealbreaker", "b_Mistlands" },
            { "giant_swords", "b_Mistlands" },
            { "rockspire", "b_Mistlands" },
            { "statue", "b_Mistlands" },
            { "viaduct", "b_Mistlands" },
            { "roadpost", "b_Mistlands" },
            { "fader", "b_AshLands" },
            { "dyrnwyn", "b_AshLands" },
            { "morgenhole", "b_AshLands" },
            { "fortress", "b_AshLands" },
            { "charredstone", "b_AshLands" },
            { "volturenest", "b_AshLands" },
            { "vineberry", "b_AshLands" },
            { "flametal", "b_AshLands" },
            { "sulfur", "b_AshLands" },
            { "bell", "b_AshLands" },
            { "mystery", "b_AshLands" },
            { "charredtower", "b_AshLands" },
            { "charredruins", "b_AshLands" },
            { "fortressruins", "b_AshLands" },
            { "ashruins", "b_AshLands" },
            { "dn_boss", "b_DeepNorth" },
            { "dn_winding", "b_DeepNorth" },
            { "dn_morkhalla", "b_DeepNorth" },
            { "bearcave", "b_DeepNorth" },
            { "dn_village", "b_DeepNorth" },
            { "geyser", "b_DeepNorth" },
            { "dn_camp", "b_DeepNorth" },
            { "dn_forge", "b_DeepNorth" },
            { "dn_icepond", "b_DeepNorth" },
            { "dn_memorial", "b_DeepNorth" },
            { "dn_stavehall", "b_DeepNorth" },
            { "grave", "b_Other" },
            { "ruin", "b_Other" },
            { "vegvisir", "b_Other" },
            { "runestone", "b_Other" },
        };

        /// <summary>
        /// Maps each named biome to its category string. Any value without its own case falls to
        /// "b_Other", which AssignBiomes then counts like any other category.
        /// </summary>
        public static string BiomeCategory(Heightmap.Biome b)
        {
            switch (b)
            {
                case Heightmap.Biome.Meadows:    return "b_Meadows";
                case Heightmap.Biome.BlackForest: return "b_BlackForest";
                case Heightmap.Biome.Swamp:      return "b_Swamp";
                case Heightmap.Biome.Mountain:   return "b_Mountain";
                case Heightmap.Biome.Plains:     return "b_Plains";
                case Heightmap.Biome.Ocean:      return "b_Ocean";
                case Heightmap.Biome.Mistlands:  return "b_Mistlands";
                case Heightmap.Biome.AshLands:   return "b_AshLands";
                case Heightmap.Biome.DeepNorth:  return "b_DeepNorth";
                default:                         return "b_Other";
            }
        }

        // Boss order on the map, then village NPCs.
        private static readonly string[][] RankGroups = {
            new[] { "eikthyr", "elder", "bonemass", "moder", "yagluth", "queen", "fader", "dn_boss" },
            new[] { "haldor", "hildir", "bogwitch" },
            new[] { "start" },
            new[] { "hildir_crypt", "hildir_cave", "hildir_fortress", "dyrnwyn" },
            new[] { "burialchamber", "sunkencrypt", "frostcave", "infestedmine",
                    "dn_winding", "dn_morkhalla" },
            new[] { "trollcave", "morgenhole", "bearcave" },
            new[] { "fulingcamp", "fulingtower", "fortress", "dn_village", "draugrvillage" },
            new[] { "greydwarfnest", "geyser", "bonepile", "bodypile", "charredstone", "firehole" },
            new[] { "dvergr_harbour", "dvergr_excavation", "dvergr_tower", "dvergr_lighthouse",
                    "dvergr_fort", "dvergr" },
            new[] { "stonetower", "tower_swamp", "tower_mountain", "mountaincabin", "outpost",
                    "volturenest", "dn_camp" },
            new[] { "beehive", "infestedtree", "tarpit", "giant", "giantscrap", "sulfur", "flametal",
                    "vineberry", "leviathan", "leviathan_lava" },
            new[] { "ancientseed", "drakenest", "totem", "sealbreaker", "bell" },
            new[] { "mystery", "stonecircle", "stonehenge", "dolmen", "giant_swords", "statue",
                    "rockspire", "dn_icepond", "dn_memorial", "dn_stavehall", "dn_forge" },
            new[] { "farm", "abandonedhouse", "swamphut", "swampruin", "swampwell", "grave", "mountainwell",
                    "ruin", "roadpost", "viaduct", "waymarker", "charredtower", "charredruins",
                    "fortressruins", "ashruins", "shipwreck" },
            new[] { "runestone", "vegvisir" },
        };
        /// <summary>
        /// Built lazily on the first Rank call. It maps each key to the index of its group in
        /// RankGroups. If a key appeared in two groups, the later index would overwrite the earlier
        /// one.
        /// </summary>
        private static Dictionary<string, int> _rank;
        /// <summary>
        /// Lower ranks sort first. For example, "moder" gives 0 and "haldor" gives 1. The 15 groups
        /// use indexes 0 to 14, so 99 puts every key not listed, including all "x:" types and a
        /// null type, after them.
        /// </summary>
        public static int Rank(LocType t)
        {
            if (_rank == null)
            {
                _rank = new Dictionary<string, int>();
                for (int i = 0; i < RankGroups.Length; i++)
                    foreach (var k in RankGroups[i]) _rank[k] = i;
            }
            int r; return t != null && _rank.TryGetValue(t.Key, out r) ? r : 99;
        }
        /// <summary>
        /// Fits the Comparison&lt;LocType&gt; shape for sorting lists. Types of equal rank, such as
        /// two invented types that both rank 99, are then ordered by Name, ignoring case under the
        /// current culture.
        /// </summary>
        public static int Compare(LocType a, LocType b)
        {
            int c = Rank(a).CompareTo(Rank(b));
            return c != 0 ? c : string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Zeroes every known type's count but keeps the types and the prefab cache, so
        /// classification results persist across recounts.
        /// </summary>
        public static void ResetCounts()
        {
            foreach (var t in Types.Values) t.Count = 0;
        }

        // entries: prefab name → location key, icon, name token.
        // Checked in order, first match wins, so "GiantSkull" must come before "Giant".
        private struct Rule
        {
            public string Pattern, Key, Icon, Token;
            // true = prefab CONTAINS pattern; false = must start with it.
            public bool Contains;
            /// <summary>
            /// By default a rule is a case-insensitive prefix match with no icon or token.
            /// </summary>
            public Rule(string pattern, string key, string icon = null, string token = null, bool contains = false)
            { Pattern = pattern; Key = key; Icon = icon; Token = token; Contains = contains; }
        }
        /// <summary>
        /// The order below decides outcomes. For example, "LeviathanLava" sits before the broader
        /// "Leviathan" contains rule, so a lava prefab goes to "leviathan_lava". "WindingTunnel"
        /// precedes "Tunnel", and the final "Ruin" contains rule only catches prefabs that nothing
        /// above matched. A prefab like "StoneTowerRuins03" stops at the "StoneTowerRuins" prefix
        /// rule long before it reaches "Ruin".
        /// </summary>
        private static readonly Rule[] Rules = {
            new Rule("Eikthyrnir",  "eikthyr",  "TrophyEikthyr",     "$enemy_eikthyr"),
            new Rule("GDKing",      "elder",    "TrophyTheElder",    "$enemy_gdking"),
            new Rule("Bonemass",    "bonemass", "TrophyBonemass",    "$enemy_bonemass"),
            new Rule("Dragonqueen", "moder",    "TrophyDragonQueen", "$enemy_dragon"),
            new Rule("GoblinKing",  "yagluth",  "TrophyGoblinKing",  "$enemy_goblinking"),
            new Rule("Mistlands_DvergrBossEntrance", "queen", "TrophySeekerQueen", "$enemy_seekerqueen"),
            new Rule("FaderLocation", "fader", "TrophyFader", "$enemy_fader"),
            new Rule("Bossroom", "dn_boss", null, null, contains: true),

            // Special
            new Rule("Vendor_BlackForest", "haldor", "Coins", null),
            new Rule("Hildir_camp", "hildir"),
            new Rule("BogWitch", "bogwitch"),
            new Rule("StartTemple", "start"),
            new Rule("Hildir_crypt", "hildir_crypt"),
            new Rule("Hildir_cave", "hildir_cave"),
            new Rule("Hildir_plainsfortress", "hildir_fortress"),
            new Rule("Dyrnwyn",    "dyrnwyn", contains: true),
            new Rule("WindingTunnel", "dn_winding", contains: true),
            new Rule("Tunnel",        "dn_winding", contains: true),
            new Rule("Mork",          "dn_morkhalla", contains: true),
            new Rule("BearCave", "bearcave", contains: true),
            new Rule("Bear",     "bearcave", contains: true),
            new Rule("Geyser",          "geyser", contains: true),
            new Rule("StaveHall",       "dn_stavehall", contains: true),
            new Rule("Stave",           "dn_stavehall", contains: true),
            new Rule("IcePond",         "dn_icepond", contains: true),
            new Rule("Pond",            "dn_icepond", contains: true),
            new Rule("Memorial",        "dn_memorial", contains: true),
            new Rule("UpgradeStation",  "dn_forge", contains: true),
            new Rule("Forge",           "dn_forge", contains: true),
            new Rule("DN_Village",        "dn_village", contains: true),
            new Rule("AbandonedVillage",  "dn_village", contains: true),
            new Rule("DN_Camp",           "dn_camp", contains: true),

            new Rule("SunkenCrypt",  "sunkencrypt", "TrophyDraugrElite"),
            new Rule("TrollCave",    "trollcave",   "TrophyFrostTroll"),
            new Rule("MountainCave", "frostcave",   "TrophyCultist"),
            new Rule("Mistlands_DvergrTownEntrance", "infestedmine", "TrophySeeker"),
            new Rule("MorgenHole",   "morgenhole",  "TrophyMorgen"),
            new Rule("CharredFortress", "fortress", "TrophyCharredMelee"),
            new Rule("Crypt",           "burialchamber", "TrophySkeleton"),
            new Rule("Greydwarf_camp",  "greydwarfnest", "TrophyGreydwarf"),
            new Rule("BonePile",        "bonepile", contains: true),
            new Rule("BonePit",         "bonepile", contains: true),
            new Rule("EvilBone",        "bonepile", contains: true),
            new Rule("BodyPile",        "bodypile", contains: true),
            new Rule("CharredStone",    "charredstone", contains: true),
            new Rule("GoblinTower",     "fulingtower", contains: true),
            new Rule("Goblin_Tower",    "fulingtower", contains: true),
            new Rule("GoblinCamp",      "fulingcamp", "TrophyGoblin"),
            new Rule("WoodVillage",     "draugrvillage", "TrophyDraugr"),

            new Rule("StoneTowerRuins", "@tower"),
            // Split cabin: mountain -> mountaincabin, everywhere else -> abandonedhouse.
            new Rule("AbandonedLogCabin", "@cabin"),
            new Rule("MountainCabin", "mountaincabin", contains: true),
            new Rule("Outpost", "outpost", contains: true),

            new Rule("VoltureNest", "volturenest", "TrophyVolture"),

            new Rule("Mistlands_Harbour",     "dvergr_harbour"),
            new Rule("Mistlands_Lighthouse",  "dvergr_lighthouse"),
            new Rule("Mistlands_GuardTower",  "dvergr_tower"),
            new Rule("Mistlands_Excavation",  "dvergr_excavation"),
            new Rule("Mistlands_CliffFort",   "dvergr_fort"),
            new Rule("Mistlands_RoadPost",    "roadpost"),
            new Rule("Mistlands_Viaduct",     "viaduct"),
            new Rule("Mistlands_Statue",      "statue"),
            new Rule("Mistlands_Swords",      "giant_swords"),
            new Rule("Mistlands_RockSpire",   "rockspire"),
            new Rule("Mistlands_Giant",       "giant", "BlackCore"),
            new Rule("GiantSkull",          "giant", "BlackCore", contains: true),
            new Rule("Scrap",               "giantscrap", contains: true),
            new Rule("Sealbreaker",     "sealbreaker", contains: true),
            new Rule("Dvergr",              "dvergr", contains: true),

            new Rule("FireHole", "firehole", "SurtlingCore", contains: true),
            new Rule("LeviathanLava", "leviathan_lava", contains: true),
            new Rule("Leviathan", "leviathan", contains: true),
            new Rule("Beehive",          "beehive", contains: true),
            new Rule("InfestedTree",     "infestedtree"),
            new Rule("TarPit",           "tarpit", "Tar"),
            new Rule("Sulfur",           "sulfur", contains: true),
            new Rule("Flametal",         "flametal", contains: true),
            new Rule("Vineberry",        "vineberry", contains: true),
            new Rule("AncientSeed",      "ancientseed", contains: true),
            new Rule("DrakeNest",        "drakenest", "DragonEgg"),
            new Rule("DragonEgg", "drakenest", "DragonEgg", contains: true),
            new Rule("Totem",          "totem", contains: true),
            new Rule("BellFragment",   "bell", contains: true),
            new Rule("Bell",           "bell", contains: true),
            new Rule("CharredTowerRuins", "charredtower"),
            new Rule("CharredRuins",    "charredruins"),
            new Rule("FortressRuins",   "fortressruins"),
            new Rule("PlaceofMystery",  "mystery"),
            new Rule("AshlandRuins", "ashruins"),
            new Rule("Charred",         "ashruins", contains: true),
            new Rule("Vegvisir",        "vegvisir"),
            new Rule("Runestone",       "runestone"),
            new Rule("Lorestone",       "runestone", contains: true),

            new Rule("WoodFarm", "farm"),
            new Rule("WoodHouse", "abandonedhouse"),
            new Rule("SwampHut",  "swamphut"),
            new Rule("SwampRuin", "swampruin"),
            new Rule("SwampWell", "swampwell"),
            new Rule("StoneHouse", "@tower"),
            new Rule("StoneCircle", "stonecircle"),
            new Rule("StoneHenge", "stonehenge"),
            new Rule("Dolmen", "dolmen"),
            new Rule("MountainGrave", "grave"),
            new Rule("Grave", "grave"),
            new Rule("MountainWell", "mountainwell"),
            new Rule("Waymarker", "waymarker"),
            new Rule("Village", "draugrvillage", "TrophyDraugr", contains: true),
            new Rule("Giant",            "giant", "BlackCore", contains: true),
            new Rule("ShipWreck", "shipwreck", contains: true),
            new Rule("ShipSetting",      "shipwreck"),
            new Rule("Ruin", "ruin", contains: true),
        };

        private static readonly Dictionary<string, LocType> _byPrefab = new Dictionary<string, LocType>();
        /// <summary>
        /// Exactly one entry per distinct key, even when many prefabs or biomes map to it. Both
        /// GetOrAdd and AssignBiomes work over this map.
        /// </summary>
        public  static readonly Dictionary<string, LocType> Types     = new Dictionary<string, LocType>();

        // Each keyword group picks the first glyph whose words appear in the name, else g_poi.
        private static KeyValuePair<string, string[]> G(string glyph, params string[] words)
        { return new KeyValuePair<string, string[]>(glyph, words); }
        /// <summary>
        /// Groups are tried top to bottom and words are plain substrings, so an earlier group can
        /// shadow a later one. For example, "portal" is claimed by g_portal before the ship group's
        /// "port" is ever checked.
        /// </summary>
        private static readonly KeyValuePair<string, string[]>[] GlyphWords = {
            G("g_troll", "troll", "ogre", "jotun", "giantess"),
            G("g_portal", "portal", "rift", "gate", "door", "stargate"),
            G("g_treasure", "treasure", "chest", "loot", "hoard", "cache", "stash", "gold", "coin"),
            G("g_bridge", "bridge", "crossing"),
            G("g_shrine", "shrine", "altar", "temple", "sanctuar", "offering", "ritual", "church", "chapel", "worship", "sacrific"),
            G("g_ship", "shipwreck", "ship", "boat", "dock", "pier", "harbor", "harbour", "wreck", "raft", "port"),
            G("g_cave", "cave", "grotto", "cavern", "hole", "lair", "burrow", "tunnel", "underground"),
            G("g_tomb", "tomb", "barrow", "crypt", "catacomb", "mausoleum", "dungeon", "vault", "grave", "cemetery", "graveyard"),
            G("g_mine", "mine", "quarry", "excavat", "dig", "pickaxe"),
            G("g_castle", "castle", "fort", "keep", "citadel", "stronghold", "bastion", "wall", "palisade", "arena"),
            G("g_tower", "tower", "spire", "watch", "lookout", "beacon", "lighthouse"),
            G("g_statue", "statue", "idol", "monument", "obelisk", "stele", "memorial", "totem"),
            G("g_nest", "nest", "hive", "egg", "spawner"),
            G("g_bones", "skull", "bone", "skelet", "corpse", "dead", "battle", "remains", "carcass"),
            G("g_camp", "camp", "bandit", "hideout", "raider", "outpost", "tent"),
            G("g_village", "village", "hamlet", "town", "settlement", "farm", "mill", "barn"),
            G("g_house", "house", "hut", "cabin", "cottage", "shack", "home", "lodge", "hall", "tavern", "inn_"),
            G("g_water", "lake", "pond", "spring", "waterfall", "pool", "fountain", "lagoon", "oasis", "well", "river", "bath"),
            G("g_grove", "tree", "grove", "glade", "garden", "root", "forest", "birch", "pine", "oak", "mushroom"),
            G("g_ruin", "ruin", "rubble", "broken", "abandon"),
            G("g_rock", "rock", "boulder", "cliff", "clearing", "crag", "pillar", "stone", "frac", "crack", "arch"),
        };
        /// <summary>
        /// The input is lowercased, so matching ignores case, and null behaves like an empty
        /// string. Example: "DN_Sunken_Caverns" becomes "dn_sunken_caverns". None of the first six
        /// groups' words appear in it, and it contains "cave", so it gets g_cave.
        /// </summary>
        private static string GuessGlyph(string name)
        {
            var s = (name ?? "").ToLowerInvariant();
            foreach (var gw in GlyphWords)
                foreach (var word in gw.Value) if (s.Contains(word)) return gw.Key;
            return "g_poi";
        }

        public static LocType Classify(string prefab, Heightmap.Biome biome)
        {
            if (string.IsNullOrEmpty(prefab)) prefab = "Unknown";
            string key = prefab + "|" + (int)biome;
            LocType hit;
            if (_byPrefab.TryGetValue(key, out hit)) return hit;

            LocType result = null;
            foreach (var r in Rules)
            {
                // A contains rule matches anywhere in the name and a prefix rule only at the
                // start. Both ignore case.
                bool match = r.Contains
                    ? prefab.IndexOf(r.Pattern, StringComparison.OrdinalIgnoreCase) >= 0
                    : prefab.StartsWith(r.Pattern, StringComparison.OrdinalIgnoreCase);
                if (!match) continue;
                string lookup = r.Key;
                if      (lookup == "@tower") lookup = biome == Heightmap.Biome.Swamp   ? "tower_swamp"
                                                    : biome == Heightmap.Biome.Mountain ? "tower_mountain"
                                                    :                                     "stonetower";
                else if (lookup == "@cabin") lookup = biome == Heightmap.Biome.Mountain ? "mountaincabin" : "abandonedhouse";
                // Rules are checked in order and only the first match counts. The break stops
                // later rules from overriding it.
                result = GetOrAdd(lookup, r.Icon, r.Token, prefab, builtin: true);
                break;
            }
            if (result == null)
            {
                // Trailing numbers are removed so that numbered variants such as "Foo_01" and
                // "Foo_02" share one invented type. That type is also shared across biomes, even
                // though the cache entries are per biome.
                string stripped = StripTail(prefab);
                result = GetOrAdd("x:" + stripped, null, null, prefab, builtin: false);
                // Pretty and Glyph are set only if null, so a type that already exists keeps the
                // values from its first prefab.
                if (result.Pretty == null) result.Pretty = Prettify(stripped);
                if (result.Glyph  == null) result.Glyph  = GuessGlyph(stripped);
            }
            // Both rule-based and invented results are cached, so the next call for this prefab
            // and biome skips the rule scan.
            _byPrefab[key] = result;
            return result;
        }

        /// <summary>
        /// "b_Other" has no entry, which makes it the only category without a short tag.
        /// </summary>
        private static readonly Dictionary<string, string> BiomeTags = new Dictionary<string, string>
        {
            { "b_Meadows", "meadows" }, { "b_BlackForest", "bf" }, { "b_Swamp", "swamp" },
            { "b_Mountain", "mountain" }, { "b_Plains", "plains" }, { "b_Ocean", "ocean" },
            { "b_Mistlands", "mist" }, { "b_AshLands", "ash" }, { "b_DeepNorth", "north" },
        };
        // Short biome tag for the slot list. null for "b_Other" (mixed).
        public static string BiomeTag(string cat)
        {
            // Returns null for a null category, for "b_Other" and for any string not listed in
            // BiomeTags.
            string t;
            return cat != null && BiomeTags.TryGetValue(cat, out t) ? t : null;
        }

        // Drop trailing digits and separators: "Vendor_BlackForest1" -> "Vendor_BlackForest"
        private static string StripTail(string s)
        {
            // The loop stops at i > 1, so at least one character always survives. For example,
            // "Foo_01" becomes "Foo", while "12" becomes "1" rather than an empty string.
            int i = s.Length;
            while (i > 1 && (char.IsDigit(s[i - 1]) || s[i - 1] == '_')) i--;
            return s.Substring(0, i);
        }

        // "DN_Sunken_Caverns" -> "Sunken Caverns", "Mistlands_DvergrBossEntrance" -> "Dvergr Boss Entrance"
        private static string Prettify(string s)
        {
            // Only the first matching prefix is removed, ignoring case. A name that is nothing but
            // a prefix, such as "DN_", is kept whole. For example, "ashlands_lava_pool" matches
            // "AshLands_" and continues as "lava_pool".
            string[] drop = { "DN_", "Mistlands_", "AshLands_", "Ashlands_",
                              "Meadows_", "BlackForest_", "Swamp_", "Mountain_", "Plains_" };
            foreach (var d in drop)
                if (s.StartsWith(d, StringComparison.OrdinalIgnoreCase) && s.Length > d.Length)
                { s = s.Substring(d.Length); break; }
            var sb = new System.Text.StringBuilder(s.Length + 8);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                // An underscore becomes a single space, and never a leading or doubled one. So
                // "lava_pool" gives "lava pool".
                if (c == '_') { if (sb.Length > 0 && sb[sb.Length - 1] != ' ') sb.Append(' '); continue; }
                // A space is added only where a lowercase letter is followed by an uppercase one.
                // This splits "DvergrBoss" into "Dvergr Boss" but keeps runs of capitals such as
                // "DN" together.
                if (i > 0 && char.IsUpper(c) && char.IsLower(s[i - 1]) && sb.Length > 0 && sb[sb.Length - 1] != ' ')
                    sb.Append(' ');
                sb.Append(c);
            }
            string r = sb.ToString().Trim();
            // Capitalises the first letter, so "lava pool" becomes "Lava pool". An empty result is
            // returned unchanged.
            return r.Length > 0 ? char.ToUpperInvariant(r[0]) + r.Substring(1) : r;
        }

        /// <summary>
        /// The first caller for a key fixes its icon, token, sample prefab and built-in flag. Later
        /// calls with the same key return the existing type and ignore their arguments. Fallback
        /// keys start with "x:", which no rule key does, so invented types never merge with rule
        /// types.
        /// </summary>
        private static LocType GetOrAdd(string key, string icon, string token, string prefab, bool builtin)
        {
            LocType t;
            if (!Types.TryGetValue(key, out t))
            {
                t = new LocType { Key = key, Category = "b_Other",
                                  Icon = icon, GameToken = token, SamplePrefab = prefab, Builtin = builtin };
                Types[key] = t;
            }
            return t;
        }

        // Where does each type live? Pinned types keep their biome; every other type takes the
        // biome most of its instances sit in, or b_Other when it has none.
        public static void AssignBiomes(List<Loc> all)
        {
            // Per type, counts how many instances fall in each biome category. Pinned types are
            // skipped because FixedBiome decides them. Each Loc must already have its Type set.
            var hist = new Dictionary<LocType, Dictionary<string, int>>();
            foreach (var loc in all)
            {
                if (FixedBiome.ContainsKey(loc.Type.Key)) continue;
                Dictionary<string, int> h;
                if (!hist.TryGetValue(loc.Type, out h)) { h = new Dictionary<string, int>(); hist[loc.Type] = h; }
                string cat = BiomeCategory(loc.Biome);
                int c; h[cat] = h.TryGetValue(cat, out c) ? c + 1 : 1;
            }
            // Walks every known type, not just those in the list. A pinned type always takes its
            // FixedBiome entry. An unpinned type with no instances keeps bestN at -1 and ends as
            // "b_Other".
            foreach (var t in Types.Values)
            {
                string cat;
                if (FixedBiome.TryGetValue(t.Key, out cat)) { t.Category = cat; continue; }
                string best = "b_Other"; int bestN = -1;
                Dictionary<string, int> h;
                if (hist.TryGetValue(t, out h))
                    foreach (var kv in h) if (kv.Value > bestN) { bestN = kv.Value; best = kv.Key; }
                t.Category = best;
            }
        }
    }
}
