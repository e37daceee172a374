// Stand-in for the Jotunn library (a small working replacement): what a plugin hands the managers
// to register, and its translations.
using System.Collections.Generic;
using System.Linq;
using Jotunn.Configs;
using UnityEngine;

namespace Jotunn.Entities
{
    public abstract class CustomEntity
    {
        protected CustomEntity(string name, bool fixReference)
        {
            Name = name;
            FixReference = fixReference;
        }

        public string Name { get; }

        /// <summary>Whether the mock references in it are to be swapped for the game's own.</summary>
        public bool FixReference { get; }

        /// <summary>Registers it, as a registry does: a second entry of the same name is refused.</summary>
        internal bool AddTo<T>(List<T> registered) where T : CustomEntity
        {
            if (registered.Any(entity => entity.Name == Name))
            {
                Logger.LogWarning($"{GetType().Name} {Name} was already added");
                return false;
            }
            registered.Add((T)this);
            return true;
        }
    }

    public class CustomStatusEffect : CustomEntity
    {
        public CustomStatusEffect(StatusEffect statusEffect, bool fixReference) : base(statusEffect.name, fixReference)
        {
            StatusEffect = statusEffect;
        }

        public StatusEffect StatusEffect { get; }
    }

    /// <summary>An entity made of a prefab, named after it.</summary>
    public abstract class CustomPrefabEntity : CustomEntity
    {
        protected CustomPrefabEntity(GameObject prefab, bool fixReference) : base(prefab.name, fixReference)
        {
            Prefab = prefab;
        }

        public GameObject Prefab { get; }
    }

    public class CustomPrefab : CustomPrefabEntity
    {
        public CustomPrefab(GameObject prefab, bool fixReference) : base(prefab, fixReference)
        {
        }
    }

    public class CustomItem : CustomPrefabEntity
    {
        public CustomItem(GameObject itemPrefab, bool fixReference) : base(itemPrefab, fixReference)
        {
        }
    }

    public class CustomCreature : CustomPrefabEntity
    {
        public CustomCreature(GameObject creaturePrefab, bool fixReference) : base(creaturePrefab, fixReference)
        {
        }
    }

    public class CustomLocation : CustomPrefabEntity
    {
        public CustomLocation(GameObject exteriorPrefab, bool fixReference, LocationConfig locationConfig)
            : base(exteriorPrefab, fixReference)
        {
            LocationConfig = locationConfig;
        }

        public LocationConfig LocationConfig { get; }
    }

    public class CustomLocalization
    {
        private readonly Dictionary<string, Dictionary<string, string>> languages = new Dictionary<string, Dictionary<string, string>>();

        public void AddTranslation(string language, Dictionary<string, string> translations)
        {
            if (!languages.TryGetValue(language, out Dictionary<string, string> held))
            {
                held = languages[language] = new Dictionary<string, string>();
            }
            foreach (KeyValuePair<string, string> translation in translations)
            {
                held[translation.Key] = translation.Value;
            }
        }

        public IReadOnlyDictionary<string, string> GetTranslations(string language)
        {
            return languages.TryGetValue(language, out Dictionary<string, string> held) ? held : new Dictionary<string, string>();
        }
    }
}
