/*
 * Registers a pack of custom creatures, items, status effects, prefabs, location objects, English
 * display names and world spawn rules with a Valheim game server or client as a BepInEx plugin,
 * using Jotunn, Harmony and SpawnThat. Awake binds three config entries, applies the Harmony
 * patches, then (when the master switch is on) loads two asset bundles embedded in the assembly
 * and runs one registration pass per name list, each loading assets by name and handing them to a
 * Jotunn manager. Location registration, audio mixer setup and spawn rules wait for Jotunn and
 * SpawnThat events. The two location handlers must run in subscription order, because the second
 * one unloads the NPC bundle that both read from. Two nested Harmony patches add dungeon rooms
 * from the second bundle and limit a listed dungeon generator to those rooms. Each start-up and
 * event stage catches and logs its own exceptions, so one failing stage does not stop Awake from
 * calling the later ones.
 */
using BepInEx; 
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Extensions;
using Jotunn.Managers;
using Jotunn.Utils;

using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using BepInEx.Logging;
using BepInEx.Configuration;
using UnityEngine.Rendering;
using CynerelAssembly;
using HarmonyLib;
using SpawnThat;
using SpawnThat.Spawners.Builders;

namespace DoDNPC
{
    /// <summary>
    /// The plugin class. BepInEx loads it only when the three hard dependencies are present and not
    /// alongside the plugin marked incompatible, and Jotunn's network check requires every peer to
    /// have it with a version matching at minor strictness. Instance members (the NPC bundle,
    /// config entries, location configs and name lists) serve the registration methods; the dungeon
    /// bundle and the logger are static because the nested patch classes and the static spawner
    /// callback can reach only static members.
    /// </summary>
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid, BepInDependency.DependencyFlags.HardDependency)]
    [BepInDependency("cynerel.DoDItems", BepInDependency.DependencyFlags.HardDependency)]
    [BepInDependency("assembly.cynerel", BepInDependency.DependencyFlags.HardDependency)]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]
    [BepInIncompatibility("Azumatt.AzuDevMod")]
    [BepInDependency("Azumatt.AzuDevMod", BepInDependency.DependencyFlags.SoftDependency)]
    internal class dodNPCBundle : BaseUnityPlugin
    {
        // Use this class to add your own localization, register new items, or perform any other tasks.
        // More at https://valheim-modding.github.io/Jotunn/tutorials/overview.html
        public const string PluginGUID = "cynerel.DoDNPC";
        /// <summary>
        /// Display name BepInEx reports for the plugin; the GUID above is also the Harmony id used
        /// by HarmonyInstance.
        /// </summary>
        public const string PluginName = "Do or Die NPC's";
        /// <summary>
        /// Compared by Jotunn's network check at minor strictness, so changing the first two parts
        /// makes peers holding the old value incompatible with each other.
        /// </summary>
        public const string PluginVersion = "1.0.1";
        /// <summary>
        /// Harmony id. Unpatching with this id removes only this plugin's patches. Awake calls
        /// PatchAll on it.
        /// </summary>
        private readonly Harmony HarmonyInstance = new Harmony(PluginGUID);

        // Reference to asset bundle
        public AssetBundle npcAssets;
        /// <summary>
        /// Static so the DungeonDB patch class can read it. Unlike npcAssets it is never unloaded
        /// in this class, because the room patch loads from it each time DungeonDB.SetupRooms runs;
        /// if LoadBundle failed or never ran it stays null and that patch only logs a warning.
        /// </summary>
        public static AssetBundle dungeonAssets;

        public static bool isModded = true;

        // Mobs list

        public string[] npcList = new string[]
        {
            "EinherjarPlains_DoD",
            "NjordMountains_DoD",
            "VidarMistlands_DoD",
            "YounglingEinherjar_DoD",
            "YounglingNjord_DoD",
            "YounglingVidar_DoD",
            "NomadAshLands_DoD",
            "NomadBlackForest_DoD",
            "NomadDeepNorth_DoD",
            "NomadMeadows_DoD",
            "NomadMistlands_DoD",
            "NomadMountains_DoD",
            "NomadPlains_DoD",
            "NomadSwamp_DoD",
            "UpirGrim_DoD",
            "ZaineEvilian_DoD",
            "GrailThornheart_DoD",
            "LazarusAutumn_DoD",
            "CrisenthShadowsoul_DoD",
            "JaydenShadowmend_DoD",
            "FirionWinter_DoD",
            "LuxFrost_DoD",
            "EchoBlack_DoD",
            "MathianSerphent_DoD",
            "LazarusDeamonne_DoD",
            "SceledrusShadowend_DoD",
            "AshVexx_DoD",
            "CinderMortem_DoD",
            "DravenNox_DoD",
            "LincolnHunt_DoD",
            "SkuggaBlackForest_DoD",
            "SkuggaSwamp_DoD",
            "SkuggaMountains_DoD",
            "SkuggaPlains_DoD",
            "SkuggaMistlands_DoD",
            "SkuggaAshLands_DoD",
            "SkuggaDeepNorth_DoD",
            "SkuggaMeadows_DoD"
        };

        // Prefabs list

        public string[] prefabList = new string[]
        {
            "Bush_Temple_1_DoD",
            "Bush_Temple_2_DoD",
            "Temple_StonePile_5_DoD",
            "Temple_StonePile_6_DoD",
            "SS_TempleCliff_1_DoD",
            "SS_Column_1_DoD",
            "SS_Column_2_DoD",
            "SS_PillarGroup_1_DoD",
            "SS_PillarGroup_2_DoD",
            "SS_PillarGroup_3_DoD",
            "SS_PillarGroup_4_DoD",
            "AoE_NomadAura_DoD",
            "AoE_Skugga_Heal_AL_DoD",
            "AoE_Skugga_Heal_BF_DoD",
            "AoE_Skugga_Heal_DN_DoD",
            "AoE_Skugga_Heal_Meadows_DoD",
            "AoE_Skugga_Heal_Mistlands_DoD",
            "AoE_Skugga_Heal_Mountains_DoD",
            "AoE_Skugga_Heal_Plains_DoD",
            "AoE_Skugga_Heal_Swamp_DoD",
            "NPC_Projectile_Fireball_Crimson_DoD",
            "NPC_Projectile_Fireball_Holy_DoD",
            "NPC_Projectile_Fireball_Poison_DoD",
            "NPC_Projectile_Fireball_Shadow_DoD",
            "Projectile_RangerBow_DoD"
        };

        // Items list

        public string[] itemList = new string[]
        {
            "KnifeYoungling_DoD",
            "YounglingLegs_DoD",
            "NPC_ArmorNomadChest_DoD",
            "NPC_ArmorNomadLegs_DoD",
            "NPC_BeltNomad_DoD",
            "NPC_CapeNomad_DoD",
            "NPC_HelmetNomad_DoD",
            "ArmorSkuggaChest_Plain_DoD",
            "ArmorSkuggaLegs_Plain_DoD",
            "CapeSkugga_Plain_AH",
            "HelmetSkugga_Plain_DoD",
            "NPC_Fireball_Nomad_AL_DoD",
            "NPC_Fireball_Nomad_BF_DoD",
            "NPC_Fireball_Nomad_DN_DoD",
            "NPC_Fireball_Nomad_Meadows_DoD",
            "NPC_Fireball_Nomad_Mistlands_DoD",
            "NPC_Fireball_Nomad_Mountains_DoD",
            "NPC_Fireball_Nomad_Plains_DoD",
            "NPC_Fireball_Nomad_Swamp_DoD",
            "NPC_NomadAura_Meadows_DoD",
            "NPC_NomadAura_BF_DoD",
            "NPC_NomadAura_Swamp_DoD",
            "NPC_NomadAura_Mountains_DoD",
            "NPC_NomadAura_Plains_DoD",
            "NPC_NomadAura_Mistlands_DoD",
            "NPC_NomadAura_AL_DoD",
            "NPC_NomadAura_DN_DoD",
            "NPC_Fireball_Cleric_Meadows_DoD",
            "NPC_Fireball_Druid_Meadows_DoD",
            "NPC_Fireball_Wizard_Meadows_DoD", 
            "NPC_Firebolt_Cleric_Meadows_DoD",
            "NPC_Firebolt_Druid_Meadows_DoD",
            "NPC_Firebolt_Wizard_Meadows_DoD",
            "NPC_Fireball_Cleric_BF_DoD",
            "NPC_Fireball_Druid_BF_DoD",
            "NPC_Fireball_Wizard_BF_DoD",
            "NPC_Firebolt_Cleric_BF_DoD",
            "NPC_Firebolt_Druid_BF_DoD",
            "NPC_Firebolt_Wizard_BF_DoD",
            "NPC_Fireball_Cleric_Swamp_DoD",
            "NPC_Fireball_Druid_Swamp_DoD",
            "NPC_Fireball_Wizard_Swamp_DoD",
            "NPC_Firebolt_Cleric_Swamp_DoD",
            "NPC_Firebolt_Druid_Swamp_DoD",
            "NPC_Firebolt_Wizard_Swamp_DoD",
            "NPC_Fireball_Cleric_Mountains_DoD",
            "NPC_Fireball_Druid_Mountains_DoD",
            "NPC_Fireball_Wizard_Mountains_DoD",
            "NPC_Firebolt_Cleric_Mountains_DoD",
            "NPC_Firebolt_Druid_Mountains_DoD",
            "NPC_Firebolt_Wizard_Mountains_DoD",
            "NPC_Fireball_Cleric_Plains_DoD",
            "NPC_Fireball_Druid_Plains_DoD",
            "NPC_Fireball_Wizard_Plains_DoD",
            "NPC_Firebolt_Cleric_Plains_DoD",
            "NPC_Firebolt_Druid_Plains_DoD",
            "NPC_Firebolt_Wizard_Plains_DoD",
            "NPC_Fireball_Cleric_Mistlands_DoD",
            "NPC_Fireball_Druid_Mistlands_DoD",
            "NPC_Fireball_Wizard_Mistlands_DoD",
            "NPC_Firebolt_Cleric_Mistlands_DoD",
            "NPC_Firebolt_Druid_Mistlands_DoD",
            "NPC_Firebolt_Wizard_Mistlands_DoD",
            "NPC_Fireball_Cleric_AL_DoD",
            "NPC_Fireball_Druid_AL_DoD",
            "NPC_Fireball_Wizard_AL_DoD",
            "NPC_Firebolt_Cleric_AL_DoD",
            "NPC_Firebolt_Druid_AL_DoD",
            "NPC_Firebolt_Wizard_AL_DoD",
            "NPC_Fireball_Cleric_DN_DoD",
            "NPC_Fireball_Druid_DN_DoD",
            "NPC_Fireball_Wizard_DN_DoD",
            "NPC_Firebolt_Cleric_DN_DoD",
            "NPC_Firebolt_Druid_DN_DoD",
            "NPC_Firebolt_Wizard_DN_DoD",
            "NPC_BarbarianSecondary_Meadows_DoD",
            "NPC_ClericStaffSecondary_Meadows_DoD",
            "NPC_ClericSecondary_Meadows_DoD",
            "NPC_DruidSecondary_Meadows_DoD",
            "NPC_PaladinSecondary_Meadows_DoD",
            "NPC_RangerSecondary_Meadows_DoD",
            "NPC_RogueSecondary_Meadows_DoD",
            "NPC_WizardSecondary_Meadows_DoD",
            "NPC_WarriorSecondary_Meadows_DoD",
            "NPC_BarbarianSecondary_BF_DoD",
            "NPC_ClericStaffSecondary_BF_DoD",
            "NPC_ClericSecondary_BF_DoD",
            "NPC_DruidSecondary_BF_DoD",
            "NPC_PaladinSecondary_BF_DoD",
            "NPC_RangerSecondary_BF_DoD",
            "NPC_RogueSecondary_BF_DoD",
            "NPC_WizardSecondary_BF_DoD",
            "NPC_WarriorSecondary_BF_DoD",
            "NPC_BarbarianSecondary_Swamp_DoD",
            "NPC_ClericStaffSecondary_Swamp_DoD",
            "NPC_ClericSecondary_Swamp_DoD",
            "NPC_DruidSecondary_Swamp_DoD",
            "NPC_PaladinSecondary_Swamp_DoD",
            "NPC_RangerSecondary_Swamp_DoD",
            "NPC_RogueSecondary_Swamp_DoD",
            "NPC_WizardSecondary_Swamp_DoD",
            "NPC_WarriorSecondary_Swamp_DoD",
            "NPC_BarbarianSecondary_Mountains_DoD",
            "NPC_ClericStaffSecondary_Mountains_DoD",
            "NPC_ClericSecondary_Mountains_DoD",
            "NPC_DruidSecondary_Mountains_DoD",
            "NPC_PaladinSecondary_Mountains_DoD",
            "NPC_RangerSecondary_Mountains_DoD",
            "NPC_RogueSecondary_Mountains_DoD",
            "NPC_WizardSecondary_Mountains_DoD",
            "NPC_WarriorSecondary_Mountains_DoD",
            "NPC_BarbarianSecondary_Plains_DoD",
            "NPC_ClericStaffSecondary_Plains_DoD",
            "NPC_ClericSecondary_Plains_DoD",
            "NPC_DruidSecondary_Plains_DoD",
            "NPC_PaladinSecondary_Plains_DoD",
            "NPC_RangerSecondary_Plains_DoD",
            "NPC_RogueSecondary_Plains_DoD",
            "NPC_WizardSecondary_Plains_DoD",
            "NPC_WarriorSecondary_Plains_DoD",
            "NPC_BarbarianSecondary_Mistlands_DoD",
            "NPC_ClericStaffSecondary_Mistlands_DoD",
            "NPC_ClericSecondary_Mistlands_DoD",
            "NPC_DruidSecondary_Mistlands_DoD",
            "NPC_PaladinSecondary_Mistlands_DoD",
            "NPC_RangerSecondary_Mistlands_DoD",
            "NPC_RogueSecondary_Mistlands_DoD",
            "NPC_WizardSecondary_Mistlands_DoD",
            "NPC_WarriorSecondary_Mistlands_DoD",
            "NPC_BarbarianSecondary_AL_DoD",
            "NPC_ClericStaffSecondary_AL_DoD",
            "NPC_ClericSecondary_AL_DoD",
            "NPC_DruidSecondary_AL_DoD",
            "NPC_PaladinSecondary_AL_DoD",
            "NPC_RangerSecondary_AL_DoD",
            "NPC_RogueSecondary_AL_DoD",
            "NPC_WizardSecondary_AL_DoD",
            "NPC_WarriorSecondary_AL_DoD",
            "NPC_BarbarianSecondary_DN_DoD",
            "NPC_ClericStaffSecondary_DN_DoD",
            "NPC_ClericSecondary_DN_DoD",
            "NPC_DruidSecondary_DN_DoD",
            "NPC_PaladinSecondary_DN_DoD",
            "NPC_RangerSecondary_DN_DoD",
            "NPC_RogueSecondary_DN_DoD",
            "NPC_WizardSecondary_DN_DoD",
            "NPC_WarriorSecondary_DN_DoD",
            "NPC_SkuggaShield_AL_DoD",
            "NPC_SkuggaShield_BF_DoD",
            "NPC_SkuggaShield_DN_DoD",
            "NPC_SkuggaShield_Meadows_DoD",
            "NPC_SkuggaShield_Mistlands_DoD",
            "NPC_SkuggaShield_Mountains_DoD",
            "NPC_SkuggaShield_Plains_DoD",
            "NPC_SkuggaShield_Swamp_DoD",
            "NPC_SkuggaHeal_AL_DoD",
            "NPC_SkuggaHeal_BF_DoD",
            "NPC_SkuggaHeal_DN_DoD",
            "NPC_SkuggaHeal_Meadows_DoD",
            "NPC_SkuggaHeal_Mistlands_DoD",
            "NPC_SkuggaHeal_Mountains_DoD",
            "NPC_SkuggaHeal_Plains_DoD",
            "NPC_SkuggaHeal_Swamp_DoD",
            "NPC_HelmetDruid_DoD",
            "NPC_ArmorDruidLegs_DoD",
            "NPC_ArmorDruidChest_DoD",
            "NPC_CapeDruid_DoD",
            "NPC_RingDruid_DoD",
            "NPC_CapeRogue_DoD",
            "NPC_HelmetRogue_DoD",
            "NPC_ArmorRogueChest_DoD",
            "NPC_ArmorRogueLegs_DoD",
            "NPC_BeltRogue_DoD",
            "NPC_CapeWizard_DoD",
            "NPC_RingWizard_DoD",
            "NPC_HelmetWizard_DoD",
            "NPC_ArmorWizardChest_DoD",
            "NPC_ArmorWizardLegs_DoD",
            "NPC_CapePaladin_DoD",
            "NPC_HelmetPaladin_DoD",
            "NPC_ArmorPaladinChest_DoD",
            "NPC_ArmorPaladinLegs_DoD",
            "NPC_BeltPaladin_DoD",
            "NPC_RingPaladin_DoD",
            "NPC_CapeWarrior_DoD",
            "NPC_HelmetWarrior_DoD",
            "NPC_ArmorWarriorChest_DoD",
            "NPC_ArmorWarriorLegs_DoD",
            "NPC_ShieldWarrior_DoD",
            "NPC_CapeBarbarian_DoD",
            "NPC_HelmetBarbarian_DoD",
            "NPC_ArmorBarbarianChest_DoD",
            "NPC_ArmorBarbarianLegs_DoD",
            "NPC_RingBarbarian_DoD",
            "NPC_RingRanger_DoD",
            "NPC_CapeRanger_DoD",
            "NPC_HelmetRanger_DoD",
            "NPC_ArmorRangerChest_DoD",
            "NPC_ArmorRangerLegs_DoD",
            "NPC_CapeCleric_DoD",
            "NPC_HelmetCleric_DoD",
            "NPC_ArmorClericChest_DoD",
            "NPC_ArmorClericLegs_DoD",
            "NPC_ShieldCleric_DoD",
            "NPC_RingCleric_DoD",
            "NPC_BattleaxeBarbarian_DN_DoD",
            "NPC_BowRanger_DN_DoD",
            "NPC_HammerCleric_DN_DoD",
            "NPC_HammerWarrior_DN_DoD",
            "NPC_SkollRogue_DN_DoD",
            "NPC_StaffCleric_DN_DoD",
            "NPC_StaffDruid_DN_DoD",
            "NPC_StaffWizard_DN_DoD",
            "NPC_SwordPaladin_DN_DoD",
            "NPC_BattleaxeBarbarian_AL_DoD",
            "NPC_BowRanger_AL_DoD",
            "NPC_HammerCleric_AL_DoD",
            "NPC_HammerWarrior_AL_DoD",
            "NPC_SkollRogue_AL_DoD",
            "NPC_StaffCleric_AL_DoD",
            "NPC_StaffDruid_AL_DoD",
            "NPC_StaffWizard_AL_DoD",
            "NPC_SwordPaladin_AL_DoD",
            "NPC_BattleaxeBarbarian_Mistlands_DoD",
            "NPC_BowRanger_Mistlands_DoD",
            "NPC_HammerCleric_Mistlands_DoD",
            "NPC_HammerWarrior_Mistlands_DoD",
            "NPC_SkollRogue_Mistlands_DoD",
            "NPC_StaffCleric_Mistlands_DoD",
            "NPC_StaffDruid_Mistlands_DoD",
            "NPC_StaffWizard_Mistlands_DoD",
            "NPC_SwordPaladin_Mistlands_DoD",
            "NPC_BattleaxeBarbarian_Plains_DoD",
            "NPC_BowRanger_Plains_DoD",
            "NPC_HammerCleric_Plains_DoD",
            "NPC_HammerWarrior_Plains_DoD",
            "NPC_SkollRogue_Plains_DoD",
            "NPC_StaffCleric_Plains_DoD",
            "NPC_StaffDruid_Plains_DoD",
            "NPC_StaffWizard_Plains_DoD",
            "NPC_SwordPaladin_Plains_DoD",
            "NPC_BattleaxeBarbarian_Mountains_DoD",
            "NPC_BowRanger_Mountains_DoD",
            "NPC_HammerCleric_Mountains_DoD",
            "NPC_HammerWarrior_Mountains_DoD",
            "NPC_SkollRogue_Mountains_DoD",
            "NPC_StaffCleric_Mountains_DoD",
            "NPC_StaffDruid_Mountains_DoD",
            "NPC_StaffWizard_Mountains_DoD",
            "NPC_SwordPaladin_Mountains_DoD",
            "NPC_BattleaxeBarbarian_Swamp_DoD",
            "NPC_BowRanger_Swamp_DoD",
            "NPC_HammerCleric_Swamp_DoD",
            "NPC_HammerWarrior_Swamp_DoD",
            "NPC_SkollRogue_Swamp_DoD",
            "NPC_StaffCleric_Swamp_DoD",
            "NPC_StaffDruid_Swamp_DoD",
            "NPC_StaffWizard_Swamp_DoD",
            "NPC_SwordPaladin_Swamp_DoD",
            "NPC_BattleaxeBarbarian_BF_DoD",
            "NPC_BowRanger_BF_DoD",
            "NPC_HammerCleric_BF_DoD",
            "NPC_HammerWarrior_BF_DoD",
            "NPC_SkollRogue_BF_DoD",
            "NPC_StaffCleric_BF_DoD",
            "NPC_StaffDruid_BF_DoD",
            "NPC_StaffWizard_BF_DoD",
            "NPC_SwordPaladin_BF_DoD",
            "NPC_BattleaxeBarbarian_Meadows_DoD",
            "NPC_BowRanger_Meadows_DoD",
            "NPC_HammerCleric_Meadows_DoD",
            "NPC_HammerWarrior_Meadows_DoD",
            "NPC_SkollRogue_Meadows_DoD",
            "NPC_StaffCleric_Meadows_DoD",
            "NPC_StaffDruid_Meadows_DoD",
            "NPC_StaffWizard_Meadows_DoD",
            "NPC_SwordPaladin_Meadows_DoD"
        };

        // fx list

        public string[] fxList = new string[]
        {
            "FX_Fireball_Crimson_Hit_DoD",
            "FX_Fireball_Holy_Hit_DoD",
            "FX_Fireball_Poison_Hit_DoD",
            "FX_Fireball_Shadow_Hit_DoD"
        };

        // SE Passive list

        public string[] sePassiveList = new string[]
        {
            "SE_NomadCurse_DoD"
        };

        // SE HoT list

        public string[] seHoTList = new string[]
        {
            "SE_SkuggaHeal_AL_DoD",
            "SE_SkuggaHeal_BF_DoD",
            "SE_SkuggaHeal_DN_DoD",
            "SE_SkuggaHeal_Meadows_DoD",
            "SE_SkuggaHeal_Mistlands_DoD",
            "SE_SkuggaHeal_Mountains_DoD",
            "SE_SkuggaHeal_Plains_DoD",
            "SE_SkuggaHeal_Swamp_DoD"
        };

        // SE Shield list

        public string[] seShieldList = new string[]
        {
            "SE_SkuggaShield_AL_DoD",
            "SE_SkuggaShield_BF_DoD",
            "SE_SkuggaShield_DN_DoD",
            "SE_SkuggaShield_Meadows_DoD",
            "SE_SkuggaShield_Mistlands_DoD",
            "SE_SkuggaShield_Mountains_DoD",
            "SE_SkuggaShield_Plains_DoD",
            "SE_SkuggaShield_Swamp_DoD"
        };

        /// <summary>
        /// Prefab names for spawner objects, registered as plain prefabs by AddLocalSpawners. They
        /// are separate from the SpawnThat rules at the end of the class, which name creature
        /// prefabs from npcList directly and never refer to these spawner objects.
        /// </summary>
        public string[] spawnerList = new string[]
        {
            "Spawner_UpirGrim_DoD",
            "Spawner_ZaineEvilian_DoD",
            "Spawner_GrailThornheart_DoD",
            "Spawner_LazarusAutumn_DoD",
            "Spawner_CrisenthShadowsoul_DoD",
            "Spawner_JaydenShadowmend_DoD",
            "Spawner_FirionWinter_DoD",
            "Spawner_LuxFrost_DoD",
            "Spawner_EchoBlack_DoD",
            "Spawner_MathianSerphent_DoD",
            "Spawner_LazarusDeamonne_DoD",
            "Spawner_SceledrusShadowend_DoD",
            "Spawner_AshVexx_DoD",
            "Spawner_CinderMortem_DoD",
            "Spawner_DravenNox_DoD",
            "Spawner_LincolnHunt_DoD",
            "Spawner_SkuggaBlackForest_DoD",
            "Spawner_SkuggaSwamp_DoD",
            "Spawner_SkuggaMountains_DoD",
            "Spawner_SkuggaPlains_DoD",
            "Spawner_SkuggaMistlands_DoD",
            "Spawner_SkuggaAshLands_DoD",
            "Spawner_SkuggaDeepNorth_DoD",
            "Spawner_SkuggaMeadows_DoD"
        };

        /// <summary>
        /// Holds the translation table added in AddLocalization; it stays null if that method
        /// throws before the assignment, and nothing else in the class reads it.
        /// </summary>
        public CustomLocalization LocalNPC;

        // Do-or-Die dungeon temple Tester. Yep, it was needed.
        private static readonly HashSet<string> dungeonTempleList = new HashSet<string>
        {
            "TempleRoom_Entrance_DoD",
            "TempleRoom_Hall_DoD"
        };

        // Add dungeon names and their patch list
        private static readonly Dictionary<string, HashSet<string>> AllDungeons = new Dictionary<string, HashSet<string>>
        {
            {"DG_DungeonTemple_DoD", dungeonTempleList}
        };

        /// <summary>
        /// Postfix on DungeonGenerator.SetupAvailableRooms. A generator whose prefab name is a key
        /// of AllDungeons (one key here, mapped to the two temple room names) gets its candidate
        /// room list rebuilt so only the rooms named in that key's set can be placed; any other
        /// generator keeps the list the game built. Adding a dungeon means adding another name and
        /// room set to AllDungeons, with room names matching room objects present in DungeonDB,
        /// such as the children the patch below injects.
        /// </summary>
        [HarmonyPatch(typeof(DungeonGenerator), "SetupAvailableRooms")]
        public static class Patch_DungeonGenerator_SetupAvailableRooms
        {
            /// <summary>
            /// Runs after the original method, so the static m_availableRooms already holds the
            /// game's selection and is overwritten here rather than merged with it.
            /// </summary>
            private static void Postfix(DungeonGenerator __instance)
            {
                // Reduces the generator's instance name to its prefab name, so an instantiated
                // copy still matches the dictionary key.
                string dungeonName = Utils.GetPrefabName(__instance.name);
                // Unlisted generators return before anything is touched, which leaves every
                // vanilla dungeon's room selection exactly as the game produced it.
                if (!AllDungeons.ContainsKey(dungeonName))
                {
                    return;
                }

                // The indexer cannot throw here because ContainsKey just passed; the returned set
                // is the static one shared by every generator with this prefab name.
                HashSet<string> dungeonRooms = AllDungeons[dungeonName];
                // m_availableRooms is static and read by whichever generator runs next, so it is
                // cleared before refilling; without the clear the game's own rooms would stay
                // mixed in with the temple rooms.
                DungeonGenerator.m_availableRooms.Clear();
                // Scans every room known to DungeonDB, which includes the rooms appended by the
                // SetupRooms patch below once that method has run.
                foreach (DungeonDB.RoomData roomData in DungeonDB.GetRooms())
                {
                    // A room qualifies only when its prefab name is in this dungeon's set and its
                    // m_enabled flag is true, so a disabled room with a listed name is still left
                    // out. If none qualify, the list stays empty after the clear.
                    if (dungeonRooms.Contains(Utils.GetPrefabName(roomData.m_room.name)) && roomData.m_room.m_enabled)
                    {
                        // Entries are added in the order DungeonDB returns them, so candidate
                        // order follows the database order.
                        DungeonGenerator.m_availableRooms.Add(roomData);
                    }
                }
            }
        }

        /// <summary>
        /// Postfix on DungeonDB.SetupRooms that appends the temple rooms to the list the game just
        /// built. The rooms live as children of one container prefab in the dungeon bundle; each
        /// child with a Room component becomes a RoomData entry whose network-view and random-spawn
        /// lists are filled by the zone system helpers, so the generator filter above can then
        /// select them by name.
        /// </summary>
        [HarmonyPatch(typeof(DungeonDB), "SetupRooms")]
        public static class Patch_DungeonDB_SetupRooms
        {
            /// <summary>
            /// __result is taken by ref and changed in place; Harmony passes the original method's
            /// return value here, so the added entries become part of what SetupRooms returns to
            /// its caller.
            /// </summary>
            private static void Postfix(DungeonDB __instance, ref List<DungeonDB.RoomData> __result)
            {
                // The patches are applied in Awake even when ModEnable is false, while LoadBundle
                // runs only when it is true, so this guard covers the disabled case as well as a
                // failed bundle load.
                if (dungeonAssets == null)
                {
                    Log.LogWarning("Asset bundle not found");
                    return;
                }

                // The container is loaded by name on every call; nothing is cached between calls.
                GameObject roomsPrefab = dungeonAssets.LoadAsset<GameObject>("DungeonTemple_Rooms_DoD");
                // Without the container no temple rooms are added at all and the result list is
                // returned unchanged.
                if (roomsPrefab == null)
                {
                    Log.LogWarning("Rooms prefab not found");
                    return;
                }

                // Walks direct children only; objects nested deeper are not examined. Example: a
                // container whose children are A and B yields two RoomData entries, A's appended
                // before B's.
                for (int i = 0; i < roomsPrefab.transform.childCount; i++)
                {
                    Room room = roomsPrefab.transform.GetChild(i).GetComponent<Room>();
                    // A child without a Room component stops the loop with a warning, so no
                    // children after it are added, though entries already appended stay in the
                    // result.
                    if (room == null)
                    {
                        Log.LogWarning("Room component not found");
                        return;
                    }

                    // A new RoomData per child; m_room refers to the child inside the loaded
                    // container, not to a copy of it.
                    DungeonDB.RoomData roomData = new DungeonDB.RoomData();
                    roomData.m_room = room;
                    // The list object in m_netViews is passed, not replaced, so the helper fills
                    // it in place from the room's hierarchy.
                    ZoneSystem.PrepareNetViews(room.gameObject, roomData.m_netViews);
                    // Same in-place fill for the random-spawn list; both calls use the room's
                    // GameObject, not the container.
                    ZoneSystem.PrepareRandomSpawns(room.gameObject, roomData.m_randomSpawns);
                    // Appended after the game's own rooms, so vanilla entries keep their positions
                    // in the list.
                    __result.Add(roomData);
                }
            }
        }

        /// <summary>
        /// Master switch read once in Awake; when false nothing is loaded or registered, although
        /// the Harmony patches are still applied. It is marked admin-only for Jotunn's config sync,
        /// but since it is read only at start-up, a value synced later does not change what was
        /// already registered.
        /// </summary>
        public ConfigEntry<bool> ModEnable;
        /// <summary>
        /// Gates only the success messages in the registration methods; failure messages and
        /// exception warnings are written regardless of this setting.
        /// </summary>
        public ConfigEntry<bool> LoggingEnable;
        /// <summary>
        /// Read once in Awake to decide whether ConfigureWorldSpawners is hooked into SpawnThat.
        /// Turning it off leaves creatures, items, effects and locations registered and skips only
        /// the world spawn rules.
        /// </summary>
        public ConfigEntry<bool> SpawnsEnable;

        /// <summary>
        /// Static copy of the plugin logger, set in Awake before PatchAll so the static patch
        /// classes and the static spawner callback can log; code that runs before that assignment,
        /// such as CreateConfigurationValues, uses the instance Logger instead.
        /// </summary>
        internal static ManualLogSource Log;

        // Location Configuration
        
        // Bosses Locations
        public LocationConfig meadowsBoss = new LocationConfig()
        {
            Biome = Heightmap.Biome.Meadows,
            Quantity = 1,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Boss placement rules, one object per biome. Quantity 1 asks for a single instance per
        /// location, MinDistance 1000 keeps it at least 1000 from the world centre,
        /// MinDistanceFromSimilar 1000 keeps similar locations apart, MinAltitude 5 sets the lowest
        /// terrain height, and ClearArea with ExteriorRadius 9 clears the surrounding area.
        /// AddBossLocations passes this one object to both Black Forest boss locations, so a change
        /// here affects both.
        /// </summary>
        public LocationConfig blackForestBoss = new LocationConfig()
        {
            Biome = Heightmap.Biome.BlackForest,
            Quantity = 1,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Swamp is the only biome given an altitude band instead of a bare minimum of 5: between
        /// 0.1 and 1. Both swamp boss locations share this object, so widening or removing
        /// MaxAltitude moves where either of them may generate.
        /// </summary>
        public LocationConfig swampBoss = new LocationConfig()
        {
            Biome = Heightmap.Biome.Swamp,
            Quantity = 1,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 0.1f,
            MaxAltitude = 1f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Uses Heightmap.Biome.Mountain, the enum's singular name, while the field name says
        /// Mountains; all other values match the other non-swamp boss configs.
        /// </summary>
        public LocationConfig mountainsBoss = new LocationConfig()
        {
            Biome = Heightmap.Biome.Mountain,
            Quantity = 1,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Plains boss rule, identical in every value except the biome to the Meadows and Black
        /// Forest ones; it is shared by the two Plains boss locations.
        /// </summary>
        public LocationConfig plainsBoss = new LocationConfig()
        {
            Biome = Heightmap.Biome.Plains,
            Quantity = 1,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Mistlands boss rule with the common values; Priotized is set on every LocationConfig in
        /// this class, so none of them is given precedence over another by this flag.
        /// </summary>
        public LocationConfig mistlandsBoss = new LocationConfig()
        {
            Biome = Heightmap.Biome.Mistlands,
            Quantity = 1,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Ash Lands boss rule with the common values, shared by the two Ash Lands boss locations
        /// registered in AddBossLocations.
        /// </summary>
        public LocationConfig ashLandsBoss = new LocationConfig()
        {
            Biome = Heightmap.Biome.AshLands,
            Quantity = 1,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Deep North boss rule with the common values, shared by the two Deep North boss locations
        /// registered last in AddBossLocations.
        /// </summary>
        public LocationConfig deepNorthBoss = new LocationConfig()
        {
            Biome = Heightmap.Biome.DeepNorth,
            Quantity = 1,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        // Vegvisir Locations
        public LocationConfig meadowsVegvisir = new LocationConfig()
        {
            Biome = Heightmap.Biome.Meadows,
            Quantity = 10,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Vegvisir placement rules follow the boss ones field for field, except Quantity is 10
        /// instead of 1; with MinDistanceFromSimilar 1000 those ten instances per location also
        /// have to stay apart. AddVegvisirLocations passes this object to both Black Forest
        /// vegvisir locations.
        /// </summary>
        public LocationConfig blackForestVegvisir = new LocationConfig()
        {
            Biome = Heightmap.Biome.BlackForest,
            Quantity = 10,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Same 0.1 to 1 altitude band as swampBoss, so a swamp vegvisir and a swamp boss are
        /// limited to the same terrain heights.
        /// </summary>
        public LocationConfig swampVegvisir = new LocationConfig()
        {
            Biome = Heightmap.Biome.Swamp,
            Quantity = 10,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 0.1f,
            MaxAltitude = 1f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Mountain vegvisir rule; as with mountainsBoss the biome is the singular enum value
        /// Mountain.
        /// </summary>
        public LocationConfig mountainsVegvisir = new LocationConfig()
        {
            Biome = Heightmap.Biome.Mountain,
            Quantity = 10,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Plains vegvisir rule with Quantity 10 and the shared distance and altitude values.
        /// </summary>
        public LocationConfig plainsVegvisir = new LocationConfig()
        {
            Biome = Heightmap.Biome.Plains,
            Quantity = 10,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Mistlands vegvisir rule, shared by the two Mistlands vegvisir locations.
        /// </summary>
        public LocationConfig mistlandsVegvisir = new LocationConfig()
        {
            Biome = Heightmap.Biome.Mistlands,
            Quantity = 10,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Ash Lands vegvisir rule, shared by the two Ash Lands vegvisir locations.
        /// </summary>
        public LocationConfig ashLandsVegvisir = new LocationConfig()
        {
            Biome = Heightmap.Biome.AshLands,
            Quantity = 10,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };
        /// <summary>
        /// Deep North vegvisir rule, shared by the last two locations registered in
        /// AddVegvisirLocations.
        /// </summary>
        public LocationConfig deepNorthVegvisir = new LocationConfig()
        {
            Biome = Heightmap.Biome.DeepNorth,
            Quantity = 10,
            Priotized = true,
            ExteriorRadius = 9f,
            MinAltitude = 5f,
            ClearArea = true,
            MinDistance = 1000f,
            MinDistanceFromSimilar = 1000f
        };

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        public void CreateConfigurationValues()
        {
            try
            {
                // Makes each later change to a bound value write the config file immediately.
                Config.SaveOnConfigSet = true;

                // Default true, so a freshly created config file enables the mod; the admin-only
                // attribute is what Jotunn's sync uses to give the server control of the value.
                ModEnable = Config.Bind("0 Do or Die NPCs", // Config section
                                             "Enable",
                                             true, // Default value
                                             new ConfigDescription("Admin only, Enables this mod",
                                                  null,
                                                  new ConfigurationManagerAttributes { IsAdminOnly = true })
                                                      );
                // Default true. Turning it off only stops ConfigureWorldSpawners from being
                // hooked; the creature prefabs are still registered, so other spawn tools can use
                // them by name.
                SpawnsEnable = Config.Bind("1 Spawning",
                                             "Enable",
                                              true,
                                              new ConfigDescription("Enables default spawning of Skugga. Set to false if you want to setup your own spawns via a 3rd party mod.",
                                                  null,
                                                  new ConfigurationManagerAttributes { IsAdminOnly = true })
                                              );
                // Default false, so registration success messages stay quiet unless this is
                // switched on.
                LoggingEnable = Config.Bind("99 Logging",
                                             "Enable",
                                             false,
                                             new ConfigDescription("Admin only, Enables logging",
                                                 null,
                                                 new ConfigurationManagerAttributes { IsAdminOnly = true })
                                                     );
                // Event-based client config synchronization for custom attributes
                SynchronizationManager.OnConfigurationSynchronized += (obj, attr) =>
                {
                    // The handler only logs; it does not re-read ModEnable or SpawnsEnable, so a
                    // synced value has no effect on decisions Awake already made.
                    // InitialSynchronization separates the first sync from later ones.
                    if (attr.InitialSynchronization)
                    {
                        Jotunn.Logger.LogMessage("Initial Config sync event received for Do or Die NPC");
                    }
                    else
                    {
                        Jotunn.Logger.LogMessage("Config sync event received for Do or Die NPC");
                    }
                };
            }
            catch (Exception e)
            {
                // Uses the instance Logger because the static Log is assigned only after this
                // method returns.
                Logger.LogWarning($"Exception caught while adding configuration values: {e}");
            }
        }

        // Called when the mod is loaded
        private void Awake()
        {
            // Must precede everything else in Awake, since the config entries are read a few lines
            // below and in each registration method.
            CreateConfigurationValues();
            Log = Logger;
            // Applies every HarmonyPatch class in this assembly, here the two nested dungeon
            // patches. It runs before the ModEnable check, so the patches are active even with the
            // mod disabled; in that case dungeonAssets is null and the room patch only warns.
            HarmonyInstance.PatchAll();

            // Every registration call and event subscription sits under this switch, so with it
            // off the plugin adds nothing to the game beyond the patches.
            if (ModEnable.Value)
            {
                if (LoggingEnable.Value)
                {
                    Logger.LogWarning($"Logging is enabled in the config.");
                }

                // Localization does not touch either bundle, so it can run before LoadBundle.
                AddLocalization();
                // Must come before every Add call below, since they all read npcAssets; if loading
                // failed, each of them hits the null bundle, logs its own warning and registers
                // nothing.
                LoadBundle();
                // FX prefabs are registered now; FixFX later looks them up by the same names once
                // Jotunn reports prefabs registered.
                AddFX();
                // Status effects, then plain prefabs, items, creatures and spawner prefabs, each a
                // separate pass over its own name list with its own try/catch.
                AddPassiveEffects();
                AddHoTEffects();
                AddShieldEffects();
                AddPrefabs();
                AddItems();
                // Registers every creature in npcList, including the non-Skugga ones, despite the
                // method name.
                AddSkugga();
                AddLocalSpawners();
                // Both location handlers run when Jotunn raises this event. A multicast delegate
                // runs its handlers in subscription order, so AddVegvisirLocations runs first;
                // AddBossLocations unloads npcAssets in its finally, and swapping these two lines
                // would leave the vegvisir handler loading from an unloaded bundle.
                ZoneManager.OnVanillaLocationsAvailable += AddVegvisirLocations;
                ZoneManager.OnVanillaLocationsAvailable += AddBossLocations;
                // The mixer fix waits for this event because it reads both the vanilla sound
                // prefab and the registered FX from PrefabManager.Cache.
                PrefabManager.OnPrefabsRegistered += FixFX;
                if (SpawnsEnable.Value)
                {
                    // Spawn rules are hooked only when SpawnsEnable is true; SpawnThat invokes the
                    // static callback when it builds its spawner configuration.
                    SpawnThat.Spawners.SpawnerConfigurationManager.OnConfigure += ConfigureWorldSpawners;
                }
            }
        }

        /// <summary>
        /// Loads both bundles from resources embedded in this assembly, by resource name. npcAssets
        /// feeds every registration method and is unloaded at the end of AddBossLocations, while
        /// the static dungeonAssets stays loaded for the room patch. If the first load throws, the
        /// second is skipped and both fields keep their previous values.
        /// </summary>
        public void LoadBundle()
        {
            try
            {
                npcAssets = AssetUtils.LoadAssetBundleFromResources("dodnpc", Assembly.GetExecutingAssembly());
                dungeonAssets = AssetUtils.LoadAssetBundleFromResources("doddungeons", Assembly.GetExecutingAssembly());
            }
            catch (Exception e)
            {
                // Logged as a warning only; Awake goes on, and each later stage fails and logs
                // individually.
                Logger.LogWarning($"Exception caught while loading bundles: {e}");
            }
        }

        /// <summary>
        /// Adds one English table to Jotunn's localization. Several keys map to the same text
        /// (every nomad key reads Nomad, every skugga key reads Skugga, the three youngling keys
        /// read Youngling), so the per-biome variants keep distinct tokens while sharing a display
        /// name.
        /// </summary>
        public void AddLocalization()
        {
            try 
            {
                // English
                LocalNPC = LocalizationManager.Instance.GetLocalization();
                // A dictionary initializer throws on a duplicate key, and the catch would then
                // drop the whole table, so every new entry needs a unique key.
                LocalNPC.AddTranslation("English", new Dictionary<string, string>
                {
                    {"effect_nomadcurse_dod", "Nomad Curse" },
                    {"prop_rylanaltar_dod", "Rylan's Altar" },
                    {"prop_rylanaltar_text_dod", "Requires 10 Grey Pearls" },
                    {"boss_laughingrylan_dod", "Laughing Rylan" },
                    {"npc_mistlands_vidar_dod", "Vidar"},
                    {"npc_plains_einherjar_dod", "Einherjar"},
                    {"npc_mountains_njord_dod", "Njord"},
                    {"npc_vidar_young_dod", "Youngling"},
                    {"npc_einherjar_young_dod", "Youngling"},
                    {"npc_njord_young_dod", "Youngling"},
                    {"boss_deepnorth_lincolnhunt_dod", "Lincoln Hunt"},
                    {"boss_deepnorth_dravennox_dod", "Draven Nox"},
                    {"boss_ashlands_ashvexx_dod", "Ash Vexx"},
                    {"boss_ashlands_cindermortem_dod", "Cinder Mortem"},
                    {"boss_mistlands_lazarusdeamonne_dod", "Lazarus Deamonne"},
                    {"boss_mistlands_sceledrusshadowend_dod", "Sceledrus Shadowend"},
                    {"boss_plains_mathianserphent_dod", "Mathian Serphent"},
                    {"boss_plains_echoblack_dod", "Echo Black"},
                    {"boss_mountain_firionwinter_dod", "Firion Winter"},
                    {"boss_mountain_luxfrost_dod", "Lux Frost"},
                    {"boss_swamp_jaydenshadowmend_dod", "Jayden Shadowmend"},
                    {"boss_swamp_crisenthshadowsoul_dod", "Crisenth Shadowsoul"},
                    {"boss_blackforest_lazarusautumn_dod", "Lazarus Autumn"},
                    {"boss_blackforest_grailthornheart_dod", "Grail Thornheart"},
                    {"boss_meadows_zaineevilian_dod", "Zaine Evilian"},
                    {"boss_meadows_upirgrim_dod", "Upir Grim"},
                    {"enemy_nomad_dn_dod", "Nomad"},
                    {"enemy_nomad_al_dod", "Nomad"},
                    {"enemy_nomad_mist_dod", "Nomad"},
                    {"enemy_nomad_plains_dod", "Nomad"},
                    {"enemy_nomad_mount_dod", "Nomad"},
                    {"enemy_nomad_swamp_dod", "Nomad"},
                    {"enemy_nomad_bf_dod", "Nomad"},
                    {"enemy_nomad_dod", "Nomad"},
                    {"enemy_skugga_dn_dod", "Skugga"},
                    {"enemy_skugga_al_dod", "Skugga"},
                    {"enemy_skugga_mist_dod", "Skugga"},
                    {"enemy_skugga_plains_dod", "Skugga"},
                    {"enemy_skugga_mount_dod", "Skugga"},
                    {"enemy_skugga_swamp_dod", "Skugga"},
                    {"enemy_skugga_bf_dod", "Skugga"},
                    {"enemy_skugga_dod", "Skugga"},
                });
                if (LoggingEnable.Value)
                {
                    Logger.LogMessage("English localization added.");
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning($"Exception caught while adding Localication: {e}");
            }
        }

        /// <summary>
        /// Loads each name in sePassiveList from npcAssets as an SE_Passive_HS status effect and
        /// registers it with ItemManager. A name missing from the bundle, or an asset of another
        /// type, yields null from LoadAsset and is logged as a failure while the loop continues; an
        /// exception instead ends the loop for all remaining names.
        /// </summary>
        public void AddPassiveEffects()
        {
            try
            {
                foreach (string passiveEffect in sePassiveList)
                {
                    // The type argument must match the effect's script class; a matching name with
                    // a different class returns null and takes the failure branch.
                    var AddPassiveEffect = npcAssets.LoadAsset<SE_Passive_HS>(passiveEffect);

                    if (AddPassiveEffect != null)
                    {
                        // fixReference true asks Jotunn to resolve placeholder references in the
                        // asset to the game's own objects when the effect is registered.
                        CustomStatusEffect addPassiveEffect = new CustomStatusEffect(AddPassiveEffect, fixReference: true);
                        ItemManager.Instance.AddStatusEffect(addPassiveEffect);
                        if (LoggingEnable.Value)
                        {
                            Logger.LogMessage("Added: " + passiveEffect + " to the Status Effect database");
                        }
                    }
                    else
                    {
                        // Failure messages are written regardless of LoggingEnable, unlike the
                        // success message above.
                        Logger.LogMessage("Failed to add: " + passiveEffect + " to the Status Effect database");
                    }
                }
            }
            catch (Exception e)
            {
                // One exception aborts the remaining names in this list only; Awake then moves on
                // to the HoT effects.
                Logger.LogWarning($"Exception caught while adding Passive Effects: {e}");
            }
        }

        /// <summary>
        /// Same load, null-check and register pattern as the passive pass, typed as SE_HoT_HS and
        /// driven by the eight names in seHoTList.
        /// </summary>
        public void AddHoTEffects()
        {
            try
            {
                foreach (string hotEffect in seHoTList)
                {
                    // A name whose asset is not an SE_HoT_HS loads as null and is reported as a
                    // failure, not as an exception.
                    var AddHoTEffect = npcAssets.LoadAsset<SE_HoT_HS>(hotEffect);

                    if (AddHoTEffect != null)
                    {
                        // Registered with fixReference like the passive effects, into the same
                        // status-effect database.
                        CustomStatusEffect addHoTEffect = new CustomStatusEffect(AddHoTEffect, fixReference: true);
                        ItemManager.Instance.AddStatusEffect(addHoTEffect);
                        if (LoggingEnable.Value)
                        {
                            Logger.LogMessage("Added: " + hotEffect + " to the Status Effect database");
                        }
                    }
                    else
                    {
                        Logger.LogMessage("Failed to add: " + hotEffect + " to the Status Effect database");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning($"Exception caught while adding HoT Effects: {e}");
            }
        }

        /// <summary>
        /// Same pattern again for the eight names in seShieldList, loaded as SE_Shield.
        /// </summary>
        public void AddShieldEffects()
        {
            try
            {
                foreach (string shieldEffect in seShieldList)
                {
                    // Type argument SE_Shield; an asset of any other effect class under one of
                    // these names takes the failure branch.
                    var AddShieldEffect = npcAssets.LoadAsset<SE_Shield>(shieldEffect);

                    if (AddShieldEffect != null)
                    {
                        // Registration only adds the effect to the status-effect database; nothing
                        // in this class applies it to a character.
                        CustomStatusEffect addShieldEffect = new CustomStatusEffect(AddShieldEffect, fixReference: true);
                        ItemManager.Instance.AddStatusEffect(addShieldEffect);
                        if (LoggingEnable.Value)
                        {
                            Logger.LogMessage("Added: " + shieldEffect + " to the Status Effect database");
                        }
                    }
                    else
                    {
                        Logger.LogMessage("Failed to add: " + shieldEffect + " to the Status Effect database");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning($"Exception caught while adding Shield Effects: {e}");
            }
        }

        // Add Prefab's
        private void AddPrefabs()
        {
            // Registers each GameObject named in prefabList with PrefabManager; same pattern as
            // the effect passes, with the load failing soft per name and an exception aborting the
            // rest.
            try
            {
                // Prefab list

                foreach (string prefab in prefabList)
                {
                    // Loads as a plain GameObject, so any prefab with this name qualifies
                    // regardless of its components.
                    var AddPrefab = npcAssets.LoadAsset<GameObject>(prefab);

                    if (AddPrefab != null)
                    {
                        // fixReference true, unlike AddFX, so Jotunn resolves placeholder
                        // references inside these prefabs.
                        CustomPrefab addPrefab = new CustomPrefab(AddPrefab, fixReference: true);
                        PrefabManager.Instance.AddPrefab(addPrefab);
                        if (LoggingEnable.Value)
                        {
                            Logger.LogMessage("Added: " + prefab + " to the Object database");
                        }
                    }
                    else
                    {
                        Logger.LogMessage("Failed to add: " + prefab + " to the object database");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning($"Exception caught while adding prefabs: {e}");
            }
        }

        // Add item prefab's

        private void AddItems()
        {
            // Registers each name in itemList as a Jotunn CustomItem through ItemManager, with the
            // same per-name failure logging and the same whole-list abort on an exception.
            try
            {
                foreach (string item in itemList)
                {
                    var AddItem = npcAssets.LoadAsset<GameObject>(item);

                    if (AddItem != null)
                    {
                        // Wraps the bundle prefab directly with fixReference; no ItemConfig is
                        // passed, so no recipe or crafting station is set up here.
                        CustomItem addItem = new CustomItem(AddItem, fixReference: true);
                        ItemManager.Instance.AddItem(addItem);
                        if (LoggingEnable.Value)
                        {
                            Logger.LogMessage("Added: " + item + " to the item database");
                        }
                    }
                    else
                    {
                        Logger.LogMessage("Failed to add: " + item + " to the item database");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning($"Exception caught while adding item prefabs: {e}");
            }
        }

        // Add Skugga Creature's

        private void AddSkugga()
        {
            // Registers every prefab in npcList with CreatureManager, the non-Skugga creatures
            // included.
            try
            {
                foreach (string npc in npcList)
                {
                    var AddSkugga = npcAssets.LoadAsset<GameObject>(npc);

                    if (AddSkugga != null)
                    {
                        // No creature config is passed, so this call sets up no spawn data;
                        // spawning comes from the SpawnThat rules and the location and spawner
                        // prefabs.
                        CustomCreature addSkugga = new CustomCreature(AddSkugga, fixReference: true);
                        CreatureManager.Instance.AddCreature(addSkugga);
                        if (LoggingEnable.Value)
                        {
                            Logger.LogMessage("Added Skugga: " + npc);
                        }
                    }
                    else
                    {
                        // Logged regardless of LoggingEnable, and the loop moves on to the next
                        // creature name.
                        Logger.LogMessage("Failed to add: " + npc + " to the object database");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning($"Exception caught while adding Skugga: {e}");
            }
        }

        // Add Local Spawners

        private void AddLocalSpawners()
        {
            // Registers the spawnerList prefabs as ordinary prefabs, the same way AddPrefabs does;
            // nothing here places them in the world.
            try
            {
                foreach (string spawner in spawnerList)
                {
                    var AddSpawner = npcAssets.LoadAsset<GameObject>(spawner);

                    if (AddSpawner != null)
                    {
                        // fixReference true, so references inside the spawner prefab are resolved
                        // on registration.
                        CustomPrefab addSpawner = new CustomPrefab(AddSpawner, fixReference: true);
                        PrefabManager.Instance.AddPrefab(addSpawner);
                        if (LoggingEnable.Value)
                        {
                            Logger.LogMessage("Added: " + spawner + " to the Object database");
                        }
                    }
                    else
                    {
                        Logger.LogMessage("Failed to add: " + spawner + " to the object database");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning($"Exception caught while adding Local Spawners: {e}");
            }
        }

        // Add Vegvisir Locations
        private void AddVegvisirLocations()
        {
            // Handler for Jotunn's vanilla-locations event. For each of sixteen location assets it
            // makes a location container from the bundle prefab, routes the first AudioSource
            // found in it to the mixer group of the vanilla camp music, and registers it with that
            // biome's vegvisir config, two locations per biome. The outer try/finally only ensures
            // the handler unsubscribes itself, so it runs once even if something throws.
            try
            {


                //*Upir Grim*//
                try
                {
                    // Audio Source
                    var MusicCamp = PrefabManager.Cache.GetPrefab<AudioSource>("Music_FulingCamp");

                    // Meadows
                    var NPC_UpirGrimVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_UpirGrim_DoD");
                    // A missing asset skips this location without any log message, unlike the
                    // list-based passes.
                    if (NPC_UpirGrimVegvisirAsset != null)
                    {
                        // The container copy is what gets edited and registered; the bundle asset
                        // itself is not modified.
                        GameObject UpirGrimVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_UpirGrimVegvisirAsset);

                        // Sound
                        var UpirGrimSFX = UpirGrimVegvisir.GetComponentInChildren<AudioSource>();
                        // Only the first AudioSource found in the hierarchy is rerouted; any
                        // further sources keep their own mixer group.
                        if (UpirGrimSFX != null)
                        {
                            // MusicCamp is fetched once before all entries; if that vanilla prefab
                            // is not found it is null, this line throws, the inner catch logs it
                            // and every later entry in the block is skipped.
                            UpirGrimSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        // The second argument is fixReference; meadowsVegvisir is the same object
                        // passed to the next Meadows entry.
                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(UpirGrimVegvisir, true, meadowsVegvisir));
                    }

                    //*Zaine Evilian*//
                    var NPC_ZaineEvilianVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_ZaineEvilian_DoD");
                    // Second Meadows vegvisir: same container, audio and registration steps, same
                    // config object.
                    if (NPC_ZaineEvilianVegvisirAsset != null)
                    {
                        GameObject ZaineEvilianVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_ZaineEvilianVegvisirAsset);

                        // Sound
                        var ZaineEvilianSFX = ZaineEvilianVegvisir.GetComponentInChildren<AudioSource>();
                        if (ZaineEvilianSFX != null)
                        {
                            ZaineEvilianSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(ZaineEvilianVegvisir, true, meadowsVegvisir));
                    }

                    //*Grail Thornheart*//
                    var NPC_GrailThornheartVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_GrailThornheart_DoD");
                    // First Black Forest vegvisir, placed with blackForestVegvisir.
                    if (NPC_GrailThornheartVegvisirAsset != null)
                    {
                        GameObject GrailThornheartVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_GrailThornheartVegvisirAsset);

                        // Sound
                        var GrailThornheartSFX = GrailThornheartVegvisir.GetComponentInChildren<AudioSource>();
                        if (GrailThornheartSFX != null)
                        {
                            GrailThornheartSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(GrailThornheartVegvisir, true, blackForestVegvisir));
                    }

                    //*Lazarus Autumn*//
                    var NPC_LazarusAutumnVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_LazarusAutumn_DoD");
                    // Second Black Forest vegvisir, sharing blackForestVegvisir with the one
                    // before.
                    if (NPC_LazarusAutumnVegvisirAsset != null)
                    {
                        GameObject LazarusAutumnVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_LazarusAutumnVegvisirAsset);

                        // Sound
                        var LazarusAutumnSFX = LazarusAutumnVegvisir.GetComponentInChildren<AudioSource>();
                        if (LazarusAutumnSFX != null)
                        {
                            LazarusAutumnSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(LazarusAutumnVegvisir, true, blackForestVegvisir));
                    }

                    //*Crisenth Shadowsoul*//
                    var NPC_CrisenthShadowsoulVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_CrisenthShadowsoul_DoD");
                    // First Swamp vegvisir, which inherits the narrow 0.1 to 1 altitude band of
                    // swampVegvisir.
                    if (NPC_CrisenthShadowsoulVegvisirAsset != null)
                    {
                        GameObject CrisenthShadowsoulVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_CrisenthShadowsoulVegvisirAsset);

                        // Sound
                        var CrisenthShadowsoulSFX = CrisenthShadowsoulVegvisir.GetComponentInChildren<AudioSource>();
                        if (CrisenthShadowsoulSFX != null)
                        {
                            CrisenthShadowsoulSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(CrisenthShadowsoulVegvisir, true, swampVegvisir));
                    }

                    //*Jayden Shadowmend*//
                    var NPC_JaydenShadowmendVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_JaydenShadowmend_DoD");
                    // Second Swamp vegvisir, same altitude band and config object.
                    if (NPC_JaydenShadowmendVegvisirAsset != null)
                    {
                        GameObject JaydenShadowmendVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_JaydenShadowmendVegvisirAsset);

                        // Sound
                        var JaydenShadowmendSFX = JaydenShadowmendVegvisir.GetComponentInChildren<AudioSource>();
                        if (JaydenShadowmendSFX != null)
                        {
                            JaydenShadowmendSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(JaydenShadowmendVegvisir, true, swampVegvisir));
                    }

                    //*Firion Winter*//
                    var NPC_FirionWinterVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_FirionWinter_DoD");
                    // First Mountain vegvisir, placed with mountainsVegvisir.
                    if (NPC_FirionWinterVegvisirAsset != null)
                    {
                        GameObject FirionWinterVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_FirionWinterVegvisirAsset);

                        // Sound
                        var FirionWinterSFX = FirionWinterVegvisir.GetComponentInChildren<AudioSource>();
                        if (FirionWinterSFX != null)
                        {
                            FirionWinterSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(FirionWinterVegvisir, true, mountainsVegvisir));
                    }

                    //*Lux Frost*//
                    var NPC_LuxFrostVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_LuxFrost_DoD");
                    // Second Mountain vegvisir, sharing mountainsVegvisir.
                    if (NPC_LuxFrostVegvisirAsset != null)
                    {
                        GameObject LuxFrostVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_LuxFrostVegvisirAsset);

                        // Sound
                        var LuxFrostSFX = LuxFrostVegvisir.GetComponentInChildren<AudioSource>();
                        if (LuxFrostSFX != null)
                        {
                            LuxFrostSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(LuxFrostVegvisir, true, mountainsVegvisir));
                    }

                    //*Echo Black*//
                    var NPC_EchoBlackVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_EchoBlack_DoD");
                    // First Plains vegvisir, placed with plainsVegvisir.
                    if (NPC_EchoBlackVegvisirAsset != null)
                    {
                        GameObject EchoBlackVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_EchoBlackVegvisirAsset);

                        // Sound
                        var EchoBlackSFX = EchoBlackVegvisir.GetComponentInChildren<AudioSource>();
                        if (EchoBlackSFX != null)
                        {
                            EchoBlackSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(EchoBlackVegvisir, true, plainsVegvisir));
                    }

                    //*Mathian Serphent*//
                    var NPC_MathianSerphentVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_MathianSerphent_DoD");
                    // Second Plains vegvisir, sharing plainsVegvisir.
                    if (NPC_MathianSerphentVegvisirAsset != null)
                    {
                        GameObject MathianSerphentVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_MathianSerphentVegvisirAsset);

                        // Sound
                        var MathianSerphentSFX = MathianSerphentVegvisir.GetComponentInChildren<AudioSource>();
                        if (MathianSerphentSFX != null)
                        {
                            MathianSerphentSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(MathianSerphentVegvisir, true, plainsVegvisir));
                    }

                    //*Lazarus Deamonne*//
                    var NPC_LazarusDeamonneVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_LazarusDeamonne_DoD");
                    // First Mistlands vegvisir, placed with mistlandsVegvisir.
                    if (NPC_LazarusDeamonneVegvisirAsset != null)
                    {
                        GameObject LazarusDeamonneVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_LazarusDeamonneVegvisirAsset);

                        // Sound
                        var LazarusDeamonneSFX = LazarusDeamonneVegvisir.GetComponentInChildren<AudioSource>();
                        if (LazarusDeamonneSFX != null)
                        {
                            LazarusDeamonneSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(LazarusDeamonneVegvisir, true, mistlandsVegvisir));
                    }

                    //*Sceledrus Shadowend*//
                    var NPC_SceledrusShadowendVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_SceledrusShadowend_DoD");
                    // Second Mistlands vegvisir, sharing mistlandsVegvisir.
                    if (NPC_SceledrusShadowendVegvisirAsset != null)
                    {
                        GameObject SceledrusShadowendVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_SceledrusShadowendVegvisirAsset);

                        // Sound
                        var SceledrusShadowendSFX = SceledrusShadowendVegvisir.GetComponentInChildren<AudioSource>();
                        if (SceledrusShadowendSFX != null)
                        {
                            SceledrusShadowendSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(SceledrusShadowendVegvisir, true, mistlandsVegvisir));
                    }

                    //*Ash Vexx*//
                    var NPC_AshVexxVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_AshVexx_DoD");
                    // First Ash Lands vegvisir, placed with ashLandsVegvisir.
                    if (NPC_AshVexxVegvisirAsset != null)
                    {
                        GameObject AshVexxVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_AshVexxVegvisirAsset);

                        // Sound
                        var AshVexxSFX = AshVexxVegvisir.GetComponentInChildren<AudioSource>();
                        if (AshVexxSFX != null)
                        {
                            AshVexxSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(AshVexxVegvisir, true, ashLandsVegvisir));
                    }

                    //*Cinder Mortem*//
                    var NPC_CinderMortemVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_CinderMortem_DoD");
                    // Second Ash Lands vegvisir, sharing ashLandsVegvisir.
                    if (NPC_CinderMortemVegvisirAsset != null)
                    {
                        GameObject CinderMortemVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_CinderMortemVegvisirAsset);

                        // Sound
                        var CinderMortemSFX = CinderMortemVegvisir.GetComponentInChildren<AudioSource>();
                        if (CinderMortemSFX != null)
                        {
                            CinderMortemSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(CinderMortemVegvisir, true, ashLandsVegvisir));
                    }

                    //*Draven Nox*//
                    var NPC_DravenNoxVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_DravenNox_DoD");
                    // First Deep North vegvisir, placed with deepNorthVegvisir.
                    if (NPC_DravenNoxVegvisirAsset != null)
                    {
                        GameObject DravenNoxVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_DravenNoxVegvisirAsset);

                        // Sound
                        var DravenNoxSFX = DravenNoxVegvisir.GetComponentInChildren<AudioSource>();
                        if (DravenNoxSFX != null)
                        {
                            DravenNoxSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(DravenNoxVegvisir, true, deepNorthVegvisir));
                    }

                    //*Lincoln Hunt*//
                    var NPC_LincolnHuntVegvisirAsset = npcAssets.LoadAsset<GameObject>("Loc_Vegvisir_LincolnHunt_DoD");
                    // Last vegvisir entry; after it the handler falls through to the finally
                    // block.
                    if (NPC_LincolnHuntVegvisirAsset != null)
                    {
                        GameObject LincolnHuntVegvisir = ZoneManager.Instance.CreateLocationContainer(NPC_LincolnHuntVegvisirAsset);

                        // Sound
                        var LincolnHuntSFX = LincolnHuntVegvisir.GetComponentInChildren<AudioSource>();
                        if (LincolnHuntSFX != null)
                        {
                            LincolnHuntSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(LincolnHuntVegvisir, true, deepNorthVegvisir));
                    }
                }
                catch (System.Exception e)
                {
                    // Wraps all sixteen entries, so one exception drops every entry after the
                    // failing one, not just that entry.
                    Logger.LogWarning($"Exception caught while adding Locations: {e}");
                }
            }
            finally
            {
                // Unsubscribing means later raises of the event skip this handler; the invocation
                // already in progress is not affected, because it runs from the delegate list
                // captured when the event was raised.
                ZoneManager.OnVanillaLocationsAvailable -= AddVegvisirLocations;
            }
        }
        // Add Boss Locations
        private void AddBossLocations()
        {
            // Boss counterpart of AddVegvisirLocations, using the Loc_ asset names and the
            // per-biome boss configs with the same container, audio and registration steps. Its
            // finally also unloads npcAssets with false, which releases the bundle but keeps
            // already loaded objects alive, so everything registered earlier stays usable while no
            // further LoadAsset call on npcAssets can succeed.
            try
            {


                //*Upir Grim*//
                try
                {
                    // Audio Source
                    var MusicCamp = PrefabManager.Cache.GetPrefab<AudioSource>("Music_FulingCamp");

                    // Meadows
                    var NPC_UpirGrimBossAsset = npcAssets.LoadAsset<GameObject>("Loc_UpirGrim_DoD");
                    // As in the vegvisir handler, a missing asset skips the location without
                    // logging anything.
                    if (NPC_UpirGrimBossAsset != null)
                    {
                        GameObject UpirGrimBoss = ZoneManager.Instance.CreateLocationContainer(NPC_UpirGrimBossAsset);

                        // Sound
                        var UpirGrimSFX = UpirGrimBoss.GetComponentInChildren<AudioSource>();
                        if (UpirGrimSFX != null)
                        {
                            UpirGrimSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        // meadowsBoss has Quantity 1, so each boss location is requested once,
                        // unlike the ten of each vegvisir.
                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(UpirGrimBoss, true, meadowsBoss));
                    }

                    //*Zaine Evilian*//
                    var NPC_ZaineEvilianBossAsset = npcAssets.LoadAsset<GameObject>("Loc_ZaineEvilian_DoD");
                    // Second Meadows boss location, sharing meadowsBoss.
                    if (NPC_ZaineEvilianBossAsset != null)
                    {
                        GameObject ZaineEvilianBoss = ZoneManager.Instance.CreateLocationContainer(NPC_ZaineEvilianBossAsset);

                        // Sound
                        var ZaineEvilianSFX = ZaineEvilianBoss.GetComponentInChildren<AudioSource>();
                        if (ZaineEvilianSFX != null)
                        {
                            ZaineEvilianSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(ZaineEvilianBoss, true, meadowsBoss));
                    }

                    //*Grail Thornheart*//
                    var NPC_GrailThornheartBossAsset = npcAssets.LoadAsset<GameObject>("Loc_GrailThornheart_DoD");
                    // First Black Forest boss location, placed with blackForestBoss.
                    if (NPC_GrailThornheartBossAsset != null)
                    {
                        GameObject GrailThornheartBoss = ZoneManager.Instance.CreateLocationContainer(NPC_GrailThornheartBossAsset);

                        // Sound
                        var GrailThornheartSFX = GrailThornheartBoss.GetComponentInChildren<AudioSource>();
                        if (GrailThornheartSFX != null)
                        {
                            GrailThornheartSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(GrailThornheartBoss, true, blackForestBoss));
                    }

                    //*Lazarus Autumn*//
                    var NPC_LazarusAutumnBossAsset = npcAssets.LoadAsset<GameObject>("Loc_LazarusAutumn_DoD");
                    // Second Black Forest boss location, sharing blackForestBoss.
                    if (NPC_LazarusAutumnBossAsset != null)
                    {
                        GameObject LazarusAutumnBoss = ZoneManager.Instance.CreateLocationContainer(NPC_LazarusAutumnBossAsset);

                        // Sound
                        var LazarusAutumnSFX = LazarusAutumnBoss.GetComponentInChildren<AudioSource>();
                        if (LazarusAutumnSFX != null)
                        {
                            LazarusAutumnSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(LazarusAutumnBoss, true, blackForestBoss));
                    }

                    //*Crisenth Shadowsoul*//
                    var NPC_CrisenthShadowsoulBossAsset = npcAssets.LoadAsset<GameObject>("Loc_CrisenthShadowsoul_DoD");
                    // First Swamp boss location, limited to swampBoss's 0.1 to 1 altitude band.
                    if (NPC_CrisenthShadowsoulBossAsset != null)
                    {
                        GameObject CrisenthShadowsoulBoss = ZoneManager.Instance.CreateLocationContainer(NPC_CrisenthShadowsoulBossAsset);

                        // Sound
                        var CrisenthShadowsoulSFX = CrisenthShadowsoulBoss.GetComponentInChildren<AudioSource>();
                        if (CrisenthShadowsoulSFX != null)
                        {
                            CrisenthShadowsoulSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(CrisenthShadowsoulBoss, true, swampBoss));
                    }

                    //*Jayden Shadowmend*//
                    var NPC_JaydenShadowmendBossAsset = npcAssets.LoadAsset<GameObject>("Loc_JaydenShadowmend_DoD");
                    // Second Swamp boss location, same band and config object.
                    if (NPC_JaydenShadowmendBossAsset != null)
                    {
                        GameObject JaydenShadowmendBoss = ZoneManager.Instance.CreateLocationContainer(NPC_JaydenShadowmendBossAsset);

                        // Sound
                        var JaydenShadowmendSFX = JaydenShadowmendBoss.GetComponentInChildren<AudioSource>();
                        if (JaydenShadowmendSFX != null)
                        {
                            JaydenShadowmendSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(JaydenShadowmendBoss, true, swampBoss));
                    }

                    //*Firion Winter*//
                    var NPC_FirionWinterBossAsset = npcAssets.LoadAsset<GameObject>("Loc_FirionWinter_DoD");
                    // First Mountain boss location, placed with mountainsBoss.
                    if (NPC_FirionWinterBossAsset != null)
                    {
                        GameObject FirionWinterBoss = ZoneManager.Instance.CreateLocationContainer(NPC_FirionWinterBossAsset);

                        // Sound
                        var FirionWinterSFX = FirionWinterBoss.GetComponentInChildren<AudioSource>();
                        if (FirionWinterSFX != null)
                        {
                            FirionWinterSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(FirionWinterBoss, true, mountainsBoss));
                    }

                    //*Lux Frost*//
                    var NPC_LuxFrostBossAsset = npcAssets.LoadAsset<GameObject>("Loc_LuxFrost_DoD");
                    // Second Mountain boss location, sharing mountainsBoss.
                    if (NPC_LuxFrostBossAsset != null)
                    {
                        GameObject LuxFrostBoss = ZoneManager.Instance.CreateLocationContainer(NPC_LuxFrostBossAsset);

                        // Sound
                        var LuxFrostSFX = LuxFrostBoss.GetComponentInChildren<AudioSource>();
                        if (LuxFrostSFX != null)
                        {
                            LuxFrostSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(LuxFrostBoss, true, mountainsBoss));
                    }

                    //*Echo Black*//
                    var NPC_EchoBlackBossAsset = npcAssets.LoadAsset<GameObject>("Loc_EchoBlack_DoD");
                    // First Plains boss location, placed with plainsBoss.
                    if (NPC_EchoBlackBossAsset != null)
                    {
                        GameObject EchoBlackBoss = ZoneManager.Instance.CreateLocationContainer(NPC_EchoBlackBossAsset);

                        // Sound
                        var EchoBlackSFX = EchoBlackBoss.GetComponentInChildren<AudioSource>();
                        if (EchoBlackSFX != null)
                        {
                            EchoBlackSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(EchoBlackBoss, true, plainsBoss));
                    }

                    //*Mathian Serphent*//
                    var NPC_MathianSerphentBossAsset = npcAssets.LoadAsset<GameObject>("Loc_MathianSerphent_DoD");
                    // Second Plains boss location, sharing plainsBoss.
                    if (NPC_MathianSerphentBossAsset != null)
                    {
                        GameObject MathianSerphentBoss = ZoneManager.Instance.CreateLocationContainer(NPC_MathianSerphentBossAsset);

                        // Sound
                        var MathianSerphentSFX = MathianSerphentBoss.GetComponentInChildren<AudioSource>();
                        if (MathianSerphentSFX != null)
                        {
                            MathianSerphentSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(MathianSerphentBoss, true, plainsBoss));
                    }

                    //*Lazarus Deamonne*//
                    var NPC_LazarusDeamonneBossAsset = npcAssets.LoadAsset<GameObject>("Loc_LazarusDeamonne_DoD");
                    // First Mistlands boss location, placed with mistlandsBoss.
                    if (NPC_LazarusDeamonneBossAsset != null)
                    {
                        GameObject LazarusDeamonneBoss = ZoneManager.Instance.CreateLocationContainer(NPC_LazarusDeamonneBossAsset);

                        // Sound
                        var LazarusDeamonneSFX = LazarusDeamonneBoss.GetComponentInChildren<AudioSource>();
                        if (LazarusDeamonneSFX != null)
                        {
                            LazarusDeamonneSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(LazarusDeamonneBoss, true, mistlandsBoss));
                    }

                    //*Sceledrus Shadowend*//
                    var NPC_SceledrusShadowendBossAsset = npcAssets.LoadAsset<GameObject>("Loc_SceledrusShadowend_DoD");
                    // Second Mistlands boss location, sharing mistlandsBoss.
                    if (NPC_SceledrusShadowendBossAsset != null)
                    {
                        GameObject SceledrusShadowendBoss = ZoneManager.Instance.CreateLocationContainer(NPC_SceledrusShadowendBossAsset);

                        // Sound
                        var SceledrusShadowendSFX = SceledrusShadowendBoss.GetComponentInChildren<AudioSource>();
                        if (SceledrusShadowendSFX != null)
                        {
                            SceledrusShadowendSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(SceledrusShadowendBoss, true, mistlandsBoss));
                    }

                    //*Ash Vexx*//
                    var NPC_AshVexxBossAsset = npcAssets.LoadAsset<GameObject>("Loc_AshVexx_DoD");
                    // First Ash Lands boss location, placed with ashLandsBoss.
                    if (NPC_AshVexxBossAsset != null)
                    {
                        GameObject AshVexxBoss = ZoneManager.Instance.CreateLocationContainer(NPC_AshVexxBossAsset);

                        // Sound
                        var AshVexxSFX = AshVexxBoss.GetComponentInChildren<AudioSource>();
                        if (AshVexxSFX != null)
                        {
                            AshVexxSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(AshVexxBoss, true, ashLandsBoss));
                    }

                    //*Cinder Mortem*//
                    var NPC_CinderMortemBossAsset = npcAssets.LoadAsset<GameObject>("Loc_CinderMortem_DoD");
                    // Second Ash Lands boss location, sharing ashLandsBoss.
                    if (NPC_CinderMortemBossAsset != null)
                    {
                        GameObject CinderMortemBoss = ZoneManager.Instance.CreateLocationContainer(NPC_CinderMortemBossAsset);

                        // Sound
                        var CinderMortemSFX = CinderMortemBoss.GetComponentInChildren<AudioSource>();
                        if (CinderMortemSFX != null)
                        {
                            CinderMortemSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(CinderMortemBoss, true, ashLandsBoss));
                    }

                    //*Draven Nox*//
                    var NPC_DravenNoxBossAsset = npcAssets.LoadAsset<GameObject>("Loc_DravenNox_DoD");
                    // First Deep North boss location, placed with deepNorthBoss.
                    if (NPC_DravenNoxBossAsset != null)
                    {
                        GameObject DravenNoxBoss = ZoneManager.Instance.CreateLocationContainer(NPC_DravenNoxBossAsset);

                        // Sound
                        var DravenNoxSFX = DravenNoxBoss.GetComponentInChildren<AudioSource>();
                        if (DravenNoxSFX != null)
                        {
                            DravenNoxSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(DravenNoxBoss, true, deepNorthBoss));
                    }

                    //*Lincoln Hunt*//
                    var NPC_LincolnHuntBossAsset = npcAssets.LoadAsset<GameObject>("Loc_LincolnHunt_DoD");
                    // Last boss entry; it is the last npcAssets load before the bundle is unloaded
                    // in the finally block.
                    if (NPC_LincolnHuntBossAsset != null)
                    {
                        GameObject LincolnHuntBoss = ZoneManager.Instance.CreateLocationContainer(NPC_LincolnHuntBossAsset);

                        // Sound
                        var LincolnHuntSFX = LincolnHuntBoss.GetComponentInChildren<AudioSource>();
                        if (LincolnHuntSFX != null)
                        {
                            LincolnHuntSFX.outputAudioMixerGroup = MusicCamp.outputAudioMixerGroup;
                        }

                        ZoneManager.Instance.AddCustomLocation(new CustomLocation(LincolnHuntBoss, true, deepNorthBoss));
                    }
                }
                catch (System.Exception e)
                {
                    // Same behaviour as the vegvisir block: one exception skips all remaining boss
                    // entries.
                    Logger.LogWarning($"Exception caught while adding Locations: {e}");
                }
            }
            finally
            {
                // Removes this handler, then unloads npcAssets; any use of npcAssets after this
                // point, in any method, finds an unloaded bundle, which is why this handler must
                // be subscribed after the vegvisir one.
                ZoneManager.OnVanillaLocationsAvailable -= AddBossLocations;
                //unloads item bundle for performance
                npcAssets.Unload(false);
            }
        }

        /// <summary>
        /// Registers the four hit effect prefabs in fxList with fixReference false, unlike every
        /// other registration in the class, so Jotunn leaves their references as stored in the
        /// bundle. FixFX later fetches these same names from the prefab cache to set their audio
        /// mixer.
        /// </summary>
        public void AddFX()
        {
            try
            {
                foreach (string fx in fxList)
                {

                    var CreateFX = npcAssets.LoadAsset<GameObject>(fx);

                    if (CreateFX != null)
                    {
                        // A prefab added here is what FixFX finds by name; if this registration
                        // fails, FixFX's lookup for the same name comes back empty.
                        CustomPrefab createFX = new CustomPrefab(CreateFX, fixReference: false);
                        PrefabManager.Instance.AddPrefab(createFX);
                        if (LoggingEnable.Value)
                        {
                            Logger.LogMessage("Added: " + fx + " to the Object database");
                        }
                    }
                    else
                    {
                        Logger.LogMessage("Failed to add: " + fx + " to the Object database");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning($"Exception caught while adding FX: {e}");
            }
        }

        /// <summary>
        /// Runs once on Jotunn's prefabs-registered event and copies the mixer group of a vanilla
        /// hit sound onto the first AudioSource in each registered FX prefab, so their sounds go
        /// through the same mixer group as that vanilla sound. The finally block unsubscribes the
        /// handler whether or not the loop finished.
        /// </summary>
        private void FixFX()
        {
            try
            {
                // Fix Audio
                var VanillaFX = PrefabManager.Cache.GetPrefab<AudioSource>("sfx_arrow_hit");
                // The vanilla source is looked up once before the loop; if it is missing, the
                // first FX with an AudioSource throws on the assignment and the catch skips all
                // the remaining FX.
                foreach (string fx in fxList)
                {
                    // Fetched by the same name used in AddFX; if that registration failed this is
                    // null and the next line throws, ending the loop for all remaining names.
                    var ModdedFX = PrefabManager.Cache.GetPrefab<GameObject>(fx);
                    // Only the first AudioSource in the hierarchy is changed, as in the location
                    // handlers.
                    var FXSound = ModdedFX.GetComponentInChildren<AudioSource>();
                    if (FXSound != null)
                    {
                        FXSound.outputAudioMixerGroup = VanillaFX.outputAudioMixerGroup;
                    }

                    // The message is written whether or not an AudioSource was found on the
                    // prefab.
                    if (LoggingEnable.Value)
                    {
                        Logger.LogMessage("Audio Mixer set on: " + fx);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning($"Exception caught while fixing custom audio: {e}");
            }
            finally
            {
                // Unsubscribed so the fix runs only once, even after an exception.
                PrefabManager.OnPrefabsRegistered -= FixFX;
            }
        }

        /// <summary>
        /// SpawnThat callback that defines 27 world spawner entries, indexed 22700 to 22726, all
        /// distinct, so each call sets up its own entry. There are three families: skugga entries,
        /// two per biome, each requiring a different global key; three single-biome creatures with
        /// chance 16 and no key; and one nomad per biome that needs a nearby player carrying a
        /// token item and then hunts players. Builder calls run in order and any exception stops
        /// the rest.
        /// </summary>
        private static void ConfigureWorldSpawners(SpawnThat.Spawners.ISpawnerConfigurationCollection config)
        {
            try
            {
                // Skugga entries share every value except index, prefab, biome and required global
                // key: chance 10 every 360 seconds (six minutes), packs of 1 to 2 with a spawned
                // limit of 1, placed 45 to 65 from the player, at least 75 from others, above
                // altitude 0.1, with a distance-to-centre condition of 750. Deep North has two
                // such entries, this one and 22718, each enabled by its own key.
                config
                    .ConfigureWorldSpawner(22726)
                        .SetPrefabName("SkuggaDeepNorth_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.DeepNorth)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_lincolnhunt")
                    ;
                // Ash Lands skugga entry, paired with 22717; the two differ only in the global key
                // that enables them.
                config
                    .ConfigureWorldSpawner(22725)
                        .SetPrefabName("SkuggaAshLands_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.AshLands)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_cindermortem")
                    ;
                // Mistlands skugga entry, paired with 22716 under a different key.
                config
                    .ConfigureWorldSpawner(22724)
                        .SetPrefabName("SkuggaMistlands_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Mistlands)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_sceledrusshadowend")
                    ;
                // Plains skugga entry, paired with 22715.
                config
                    .ConfigureWorldSpawner(22723)
                        .SetPrefabName("SkuggaPlains_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Plains)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_mathianserphent")
                    ;
                // Mountain skugga entry, paired with 22714; the biome value is the singular enum
                // Mountain.
                config
                    .ConfigureWorldSpawner(22722)
                        .SetPrefabName("SkuggaMountains_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Mountain)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_luxfrost")
                    ;
                // Swamp skugga entry, paired with 22713; no extra altitude limit beyond the shared
                // 0.1 minimum.
                config
                    .ConfigureWorldSpawner(22721)
                        .SetPrefabName("SkuggaSwamp_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Swamp)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_jaydenshadowmend")
                    ;
                // Black Forest skugga entry, paired with 22712.
                config
                    .ConfigureWorldSpawner(22720)
                        .SetPrefabName("SkuggaBlackForest_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.BlackForest)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_lazarusautumn")
                    ;
                // Meadows skugga entry, paired with 22711, which uses a different kind of key.
                config
                    .ConfigureWorldSpawner(22719)
                        .SetPrefabName("SkuggaMeadows_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Meadows)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_zaineevilian")
                    ;
                // Second Deep North skugga entry; from here to 22711 the entries mirror 22726 to
                // 22719 biome for biome, each with the other key of its pair, so either key alone
                // is enough to enable one entry in that biome.
                config
                    .ConfigureWorldSpawner(22718)
                        .SetPrefabName("SkuggaDeepNorth_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.DeepNorth)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_dravennox")
                    ;
                // Ash Lands skugga entry paired with 22725.
                config
                    .ConfigureWorldSpawner(22717)
                        .SetPrefabName("SkuggaAshLands_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.AshLands)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_ashvexx")
                    ;
                // Mistlands skugga entry paired with 22724.
                config
                    .ConfigureWorldSpawner(22716)
                        .SetPrefabName("SkuggaMistlands_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Mistlands)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_lazarusdeamonne")
                    ;
                // Plains skugga entry paired with 22723.
                config
                    .ConfigureWorldSpawner(22715)
                        .SetPrefabName("SkuggaPlains_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Plains)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_echoblack")
                    ;
                // Mountain skugga entry paired with 22722.
                config
                    .ConfigureWorldSpawner(22714)
                        .SetPrefabName("SkuggaMountains_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Mountain)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_firionwinter")
                    ;
                // Swamp skugga entry paired with 22721.
                config
                    .ConfigureWorldSpawner(22713)
                        .SetPrefabName("SkuggaSwamp_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Swamp)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_crisenthshadowsoul")
                    ;
                // Black Forest skugga entry paired with 22720.
                config
                    .ConfigureWorldSpawner(22712)
                        .SetPrefabName("SkuggaBlackForest_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.BlackForest)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("discover_grailthornheart")
                    ;
                // Meadows skugga entry paired with 22719; it is the only skugga rule keyed on a
                // key starting with "defeated_" instead of "discover_", so it depends on a
                // different kind of world key from every other skugga entry.
                config
                    .ConfigureWorldSpawner(22711)
                        .SetPrefabName("SkuggaMeadows_DoD")
                        .SetTemplateName("Skugga")
                        .SetConditionBiomes(Heightmap.Biome.Meadows)
                        .SetSpawnChance(10)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionRequiredGlobalKey("defeated_upirgrim")
                    ;
                // Three single-biome creatures follow, each with its own template name: chance 16
                // rather than 10, a distance-to-centre condition of 1000 rather than 750, and no
                // required global key, so once the other conditions hold they can spawn in a new
                // world.
                config
                    .ConfigureWorldSpawner(22710)
                        .SetPrefabName("VidarMistlands_DoD")
                        .SetTemplateName("Vidar")
                        .SetConditionBiomes(Heightmap.Biome.Mistlands)
                        .SetSpawnChance(16)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(1000)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                    ;
                // Plains creature entry with the same values as 22710 apart from prefab, template
                // and biome.
                config
                    .ConfigureWorldSpawner(22709)
                        .SetPrefabName("EinherjarPlains_DoD")
                        .SetTemplateName("Einherjar")
                        .SetConditionBiomes(Heightmap.Biome.Plains)
                        .SetSpawnChance(16)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(1000)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                    ;
                // Mountain creature entry with the same values as 22710 apart from prefab,
                // template and biome.
                config
                    .ConfigureWorldSpawner(22708)
                        .SetPrefabName("NjordMountains_DoD")
                        .SetTemplateName("Njord")
                        .SetConditionBiomes(Heightmap.Biome.Mountain)
                        .SetSpawnChance(16)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetSpawnAtDistanceToPlayerMin(45f)
                        .SetSpawnAtDistanceToPlayerMax(65f)
                        .SetConditionDistanceToCenter(1000)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                    ;
                // Nomad entries leave out the distance-to-player settings and instead require a
                // nearby player, within the range of 15, to carry the named token item;
                // SetModifierHuntPlayer makes the spawned creature hunt players. Chance rises by 5
                // per biome from 25 in Meadows (22700) to 60 here: 25, 30, 35, 40, 45, 50, 55, 60.
                config
                    .ConfigureWorldSpawner(22707)
                        .SetPrefabName("NomadDeepNorth_DoD")
                        .SetTemplateName("Nomad")
                        .SetConditionBiomes(Heightmap.Biome.DeepNorth)
                        .SetSpawnChance(60f)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionNearbyPlayersCarryItem(15, "SkullToken_DoD")
                        .SetModifierHuntPlayer(true)
                    ;
                // Ash Lands nomad at chance 55, one step below Deep North.
                config
                    .ConfigureWorldSpawner(22706)
                        .SetPrefabName("NomadAshLands_DoD")
                        .SetTemplateName("Nomad")
                        .SetConditionBiomes(Heightmap.Biome.AshLands)
                        .SetSpawnChance(55f)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionNearbyPlayersCarryItem(15, "SkullToken_DoD")
                        .SetModifierHuntPlayer(true)
                    ;
                // Mistlands nomad at chance 50.
                config
                    .ConfigureWorldSpawner(22705)
                        .SetPrefabName("NomadMistlands_DoD")
                        .SetTemplateName("Nomad")
                        .SetConditionBiomes(Heightmap.Biome.Mistlands)
                        .SetSpawnChance(50f)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionNearbyPlayersCarryItem(15, "SkullToken_DoD")
                        .SetModifierHuntPlayer(true)
                    ;
                // Plains nomad at chance 45.
                config
                    .ConfigureWorldSpawner(22704)
                        .SetPrefabName("NomadPlains_DoD")
                        .SetTemplateName("Nomad")
                        .SetConditionBiomes(Heightmap.Biome.Plains)
                        .SetSpawnChance(45f)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionNearbyPlayersCarryItem(15, "SkullToken_DoD")
                        .SetModifierHuntPlayer(true)
                    ;
                // Mountain nomad at chance 40.
                config
                    .ConfigureWorldSpawner(22703)
                        .SetPrefabName("NomadMountains_DoD")
                        .SetTemplateName("Nomad")
                        .SetConditionBiomes(Heightmap.Biome.Mountain)
                        .SetSpawnChance(40f)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionNearbyPlayersCarryItem(15, "SkullToken_DoD")
                        .SetModifierHuntPlayer(true)
                    ;
                // Swamp nomad at chance 35.
                config
                    .ConfigureWorldSpawner(22702)
                        .SetPrefabName("NomadSwamp_DoD")
                        .SetTemplateName("Nomad")
                        .SetConditionBiomes(Heightmap.Biome.Swamp)
                        .SetSpawnChance(35f)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionNearbyPlayersCarryItem(15, "SkullToken_DoD")
                        .SetModifierHuntPlayer(true)
                    ;
                // Black Forest nomad at chance 30.
                config
                    .ConfigureWorldSpawner(22701)
                        .SetPrefabName("NomadBlackForest_DoD")
                        .SetTemplateName("Nomad")
                        .SetConditionBiomes(Heightmap.Biome.BlackForest)
                        .SetSpawnChance(30f)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionNearbyPlayersCarryItem(15, "SkullToken_DoD")
                        .SetModifierHuntPlayer(true)
                    ;
                // Meadows nomad at chance 25, the lowest of the nomad steps.
                config
                    .ConfigureWorldSpawner(22700)
                        .SetPrefabName("NomadMeadows_DoD")
                        .SetTemplateName("Nomad")
                        .SetConditionBiomes(Heightmap.Biome.Meadows)
                        .SetSpawnChance(25f)
                        .SetSpawnInterval(TimeSpan.FromSeconds(360))
                        .SetPackSizeMin(1)
                        .SetPackSizeMax(2)
                        .SetMaxSpawned(1)
                        .SetConditionDistanceToCenter(750)
                        .SetMinDistanceToOther(75f)
                        .SetConditionAltitudeMin(0.1f)
                        .SetConditionNearbyPlayersCarryItem(15, "SkullToken_DoD")
                        .SetModifierHuntPlayer(true)
                    ;
            }
            catch (Exception e)
            {
                // Logged as an error through the static Log, since this method is static; entries
                // after the failing call are not configured.
                Log.LogError($"{e}");
            }

        }
    }
}
