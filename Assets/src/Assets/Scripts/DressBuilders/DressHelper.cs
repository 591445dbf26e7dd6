/*
 * Attaches and removes equipment sprites on a unit's bone hierarchy. Dressing starts from a server
 * unit model. Each picked item's prefab is loaded, and its builder supplies named part prefabs.
 * Every part is instantiated, tagged with the builder class and domain model, and parented under a
 * child named "[key]" or "<key>". Where the builder's ReplacePart returns true, the placeholder
 * children named "!" under that bone are hidden. Undressing finds dressed parts by builder class
 * or by item type, shows the placeholders again where ReplacePart applies, and destroys the parts;
 * sprite orders are refreshed after dressing on units that carry a GameUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity;
using PrefabCache = Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.Sprites;
using StormTypes.BasicTypes.Battle;
using StormTypes.Entities.Items;
using StormTypes.Entities.Units;
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    public static class DressHelper
    {
        /// <summary>
        /// Returns the first object from EnumerateAllChild whose name equals childName exactly, or
        /// null when none does; every bone lookup in this class goes through it.
        /// </summary>
        private static GameObject FindChildByName(GameObject parent, string childName)
        {
            return parent.EnumerateAllChild().FirstOrDefault(z => z.name == childName);
        }

        /// <summary>
        /// Looks up the prefab whose game id is the item's ToString() text and stores the item on
        /// its BaseBuilder, from where DressUpItem copies it onto every instantiated part.
        /// </summary>
        public static GameObject LoadItem(StormItem item)
        {
            var prefab = PrefabCache.PrefabList.LoadUsingGameId(item.ToString());
            // A Unity object converts to false when it is missing or destroyed, so both cases log
            // an error and return null, which callers skip.
            if (!prefab)
            {
                Debug.LogError("NULL item " + item.ToString());
                return null;
            }

            prefab.GetComponent<BaseBuilder>().DomainModel = item;

            return prefab;
        }

        /// <summary>
        /// Dresses up unit baased on unitModel object model from server.
        /// </summary>
        /// <param name="newUnit"></param>
        /// <param name="unitModel"></param>
        public static void DressUpStormPrefab(this GameUnit newUnit, StormUnitBaseDto unitModel)
        {
            DressUpStormPrefab(newUnit.gameObject, unitModel);
        }

        public static void DressUpStormPrefab(this GameObject unit, StormUnitBaseDto unitModel)
        {
            // Items are dressed in list order; the prefab is loaded from the Anchor value while
            // the dressing branch is chosen by ItemType, and an item whose prefab fails to load is
            // skipped without stopping the rest.
            foreach (var pickedItem in unitModel.PickedItems)
            {
                GameObject prefab = LoadItem(pickedItem.Anchor);
                if (prefab != null)
                {
                    DressUpStormItem(pickedItem.ItemType, prefab, unit);
                }
            }
        }

        /// <summary>
        /// Runs the action only when the prefab carries a component of type T, so an item whose
        /// prefab lacks the expected builder is left off the unit without any message.
        /// </summary>
        private static void GetComponentAndInvoke<T>(GameObject prefab, Action<T> action)
        {
            var builder = prefab.GetComponent<T>();
            if (builder != null)
            {
                action(builder);
            }
        }
        /// <summary>
        /// Dresses up unit based on storm item type.
        /// </summary>
        /// <param name="itemType"></param>
        /// <param name="prefab"></param>
        /// <param name="unit"></param>
        private static void DressUpStormItem(ItemType itemType, GameObject prefab, GameObject unit)
        {
            // At most one branch matches a given type; item types with no branch here, Thing among
            // them, are loaded but not dressed by this path.
            if (itemType == ItemType.BodyArmor)
            {
                GetComponentAndInvoke<ArmorBuilder>(prefab, (a) =>
                    {
                        DressUpArmor(unit, a);
                    });
            }

            if (itemType == ItemType.PrimaryWeapon)
            {
                GetComponentAndInvoke<WeaponBuilder>(prefab, (a) =>
                    {
                        DressUpWeapon(unit, a);
                    });
            }
            if (itemType == ItemType.Gloves)
            {
                GetComponentAndInvoke<GloveBuilder>(prefab, (a) =>
                    {
                        DressUpGloves(unit, a);
                    });
            }
            if (itemType == ItemType.Helmet)
            {
                GetComponentAndInvoke<HelmetBuilder>(prefab, (a) =>
                    {
                        DressUpHelmet(unit, a);
                    });
            }
            if (itemType == ItemType.Boots)
            {
                GetComponentAndInvoke<BootsBuilder>(prefab, (a) =>
                    {
                        DressUpBoots(unit, a);
                    });
            }
            if (itemType == ItemType.SecondaryWeapon)
            {
                GetComponentAndInvoke<SecondaryWeaponBuilder>(prefab, (a) =>
                    {
                        DressUpSecondaryWeapon(unit, a);
                    });
            }

        }

        /// <summary>
        /// Returns builder type based on storm item type.
        /// </summary>
        /// <param name="itemType"></param>
        /// <returns></returns>
        public static Type BuilderTypeByItemType(ItemType itemType)
        {
            // Maps each equipment type to the builder class that DressUpItem puts on its parts,
            // which is the exact class that DressedItemsByBuilderType compares against.
            if (itemType == ItemType.Gloves)
            {
                return typeof(GloveBuilder);
            }
            if (itemType == ItemType.Boots)
            {
                return typeof(BootsBuilder);
            }
            if (itemType == ItemType.BodyArmor)
            {
                return typeof(ArmorBuilder);
            }
            if (itemType == ItemType.Helmet)
            {
                return typeof(HelmetBuilder);
            }
            if (itemType == ItemType.Thing)
            {
                return typeof(ThingsBuilder);
            }
            if (itemType == ItemType.PrimaryWeapon)
            {
                return typeof(WeaponBuilder);
            }
            if (itemType == ItemType.SecondaryWeapon)
            {
                return typeof(SecondaryWeaponBuilder);
            }

            // Returns null for None and for any unmapped type; callers pass this on to
            // EnumPartNames and the type comparison.
            return null;
        }

        /// <summary>
        /// Performs item instantiate and naked parts disabling.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="dressObject"></param>
        /// <param name="childName"></param>
        /// <param name="disableAllChilds"></param>
        private static void DressTheThing(GameObject unit, GameObject dressObject, string childName, bool disableAllChilds = true)
        {
            // A null part is ignored, so no bone lookup or placeholder change happens.
            if (dressObject == null)
            {
                return;
            }

            // The square-bracket bone name is tried first and the angle-bracket form is the
            // fallback; EnableNakedParts uses the same order, so both methods reach the same bone.
            GameObject bone = FindChildByName(unit, "[" + childName + "]") ??
                      FindChildByName(unit, "<" + childName + ">");

            // A part with no matching bone is destroyed rather than left at the root of the scene.
            if (bone == null)
            {
                UnityEngine.Object.Destroy(dressObject);
                return;
            }

            // Only parts whose builder's ReplacePart returned true for their key hide the "!"
            // placeholders on the bone; other parts are layered over the bare unit.
            if (disableAllChilds)
            {
                EnableNakedParts(unit, childName, false);
            }

            // SetParent keeps world placement by default, so the local position, rotation and
            // scale are reset afterwards to put the part exactly on the bone's pivot.
            dressObject.transform.SetParent(bone.transform);
            dressObject.transform.localPosition = Vector3.zero;
            dressObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            dressObject.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Undress item on unit by item type.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="itemType"></param>
        public static void UndressItem(GameObject unit, ItemType itemType)
        {
            // Resolves the builder class and then runs UndressByBuilderType once per name from
            // EnumPartNames; each pass removes parts by builder class alone and does not read the
            // name.
            var builderType = BuilderTypeByItemType(itemType);
            var names = BaseBuilder.EnumPartNames(builderType).ToList();
            names.ForEach(x => { UndressByBuilderType(unit, builderType); });
        }

        /// <summary>
        /// Selects parts by the item type of their stored domain model, not by builder class.
        /// </summary>
        public static void UndressByStormItem(GameObject unit, ItemType itemType)
        {
            var dressedItems = DressedItemsByStormItem(unit, itemType);
            foreach (GameObject dressedItem in dressedItems)
            {
                // The part's name is the key it was dressed under, so ReplacePart receives the
                // same argument as at dressing time, and placeholders come back only where they
                // were hidden.
                var builder = dressedItem.GetComponent<BaseBuilder>();
                if (builder.ReplacePart(dressedItem.name))
                {
                    EnableNakedParts(unit, dressedItem.name, true);
                }
                // DestroyImmediate removes the object at once rather than at end of frame, so a
                // later search or dressing step in the same frame no longer finds it.
                GameObject.DestroyImmediate(dressedItem);
            }
        }
        /// <summary>
        /// Follows the same steps as UndressByStormItem, but selects parts whose builder's exact
        /// class equals type.
        /// </summary>
        public static void UndressByBuilderType(GameObject unit, Type type)
        {
            var dressedItems = DressedItemsByBuilderType(unit, type);
            foreach (GameObject dressedItem in dressedItems)
            {
                var builder = dressedItem.GetComponent<BaseBuilder>();
                if (builder.ReplacePart(dressedItem.name))
                {
                    EnableNakedParts(unit, dressedItem.name, true);
                }
                GameObject.DestroyImmediate(dressedItem);
            }
        }

        /// <summary>
        /// Shows or hides the bare placeholder children under the bone for name, found in the same
        /// "[name]" then "&lt;name&gt;" order as DressTheThing.
        /// </summary>
        private static void EnableNakedParts(GameObject unit, string name, bool enabled)
        {
            GameObject bone = FindChildByName(unit, "[" + name + "]") ??
                              FindChildByName(unit, "<" + name + ">");
              
            // Objects named "!" are left alone when they carry a ChildSpriteFixup or a
            // BaseBuilder, so only the plain placeholders change state.
            var parts = bone.EnumerateAllChild().Where(
                t => t.gameObject.name == "!"
                 && t.GetComponent<ChildSpriteFixup>()== null
                ).Where(t => t.GetComponent<BaseBuilder>() == null).ToList();
            parts.ForEach(t => t.SetActive(enabled));
        }

        /// <summary>
        /// Returns list of gameobjects dressed up with specific builder type.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<GameObject> DressedItemsByBuilderType(GameObject unit, Type type)
        {
            // GetType() is compared exactly, so a subclass of type does not match, and a null type
            // matches nothing and gives an empty list.
            var all = unit.EnumerateAllChild().Where(t =>
                {
                    var builder = t.GetComponent<BaseBuilder>();
                    return (builder != null && builder.GetType() == type);
                });

            return all.ToList();
        }


        public static List<GameObject> DressedItemsByStormItem(GameObject unit, ItemType item)
        {
            var all = unit.EnumerateAllChild().Where(t =>
            {
                var builder = t.GetComponent<BaseBuilder>();
                // Relies on the domain model that DressUpItem copied onto every part from its item
                // builder.
                return (builder != null && builder.DomainModel.ToSharedItem().ItemType == item);
            });

            return all.ToList();
        }

        /// <summary>
        /// Undresses everything on unit.
        /// </summary>
        /// <param name="unit"></param>
        public static void UndressAll(this GameObject unit)
        {
            // None is skipped because it has no builder type.
            foreach (ItemType itemType in Enum.GetValues(typeof(ItemType)).Cast<ItemType>().Where(t=> t!= ItemType.None))
            {
                UndressItem(unit, itemType);
            }
        }

        /// <summary>
        /// Dresses up unit with secondary weapon.
        /// </summary>
        /// <param name="newUnit"></param>
        /// <param name="builder"></param>
        public static void DressUpSecondaryWeapon(GameObject newUnit, SecondaryWeaponBuilder builder)
        {
            DressUpItem(newUnit, builder);
        }

        /// <summary>
        /// Dresses up unit with armor.
        /// </summary>
        /// <param name="newUnit"></param>
        /// <param name="builder"></param>
        public static void DressUpArmor(GameObject newUnit, ArmorBuilder builder)
        {
            DressUpItem(newUnit, builder);
        }

        /// <summary>
        /// Dresses up unit with helmet.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="helmetSet"></param>
        public static void DressUpHelmet(GameObject unit, HelmetBuilder helmetSet)
        {
            DressUpItem(unit, helmetSet);
        }

        /// <summary>
        /// Dresses up unit with weapon.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="weaponBuilder"></param>
        public static void DressUpWeapon(GameObject unit, WeaponBuilder weaponBuilder)
        {
            DressUpItem(unit, weaponBuilder);
        }

        /// <summary>
        /// Dresses up unit with gloves.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="gloveSet"></param>
        public static void DressUpGloves(GameObject unit, GloveBuilder gloveSet)
        {
            DressUpItem(unit, gloveSet);
        }
        
        /// <summary>
        /// Dresses up unit with boots.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bootsSet"></param>
        public static void DressUpBoots(GameObject unit, BootsBuilder bootsSet)
        {
            DressUpItem(unit, bootsSet);
        }

        /// <summary>
        /// Dresses up unit based on builder object.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="builder"></param>
        public static void DressUpItem(GameObject unit, BaseBuilder builder)
        {
            // Logs a warning and returns without changes if either argument is null.
            if (unit == null || builder == null)
            {
                Debug.LogWarning("InstantiateAndDressTheThing::Unit Or Builder is null");
                return;
            }

            IEnumerable<KeyValuePair<string, GameObject>> parts = builder.GetParts();
            foreach (KeyValuePair<string, GameObject> part in parts)
            {
                // Part slots with no prefab assigned are skipped, so a builder dresses only the
                // parts it has.
                if (part.Value != null)
                {

                    GameObject partObj = UnityEngine.Object.Instantiate(part.Value);
                    // Naming the copy after its key lets undressing find its bone and repeat the
                    // ReplacePart check from the object's name alone.
                    partObj.name = part.Key;
                    // A builder of the item's concrete class is added when the part prefab has
                    // none, so DressedItemsByBuilderType can find the part later.
                    if (partObj.GetComponent<BaseBuilder>() == null)
                    {
                        partObj.AddComponent(builder.GetType());
                    }
                    // Copying the domain model lets DressedItemsByStormItem recognise the part by
                    // item type.
                    partObj.GetComponent<BaseBuilder>().DomainModel = builder.DomainModel;
                    // For example, a GloveBuilder part keyed "FingersFull" gets true from
                    // ReplacePart, so the placeholders on its bone are hidden, while
                    // "FrontForeArm" gets false and leaves them visible.
                    DressTheThing(unit, partObj, part.Key, builder.ReplacePart(part.Key));
                }
            }
            // Sprite orders are refreshed once after all parts are attached, and only when the
            // unit has a GameUnit.
            var gameUnit = unit.GetComponent<GameUnit>();
            if(gameUnit!=null)
            {
                UpdateBoneOrders(gameUnit);
            }
            
        }
        
        /// <summary>
        /// Updates bone orders.
        /// </summary>
        /// <param name="unit"></param>
        public static void UpdateBoneOrders(GameUnit unit)
        {
            // BroadcastMessage calls FixSpriteOrders on every script of the unit and its children
            // that defines it; DontRequireReceiver prevents an error when no script defines it.
            unit.BroadcastMessage("FixSpriteOrders", SendMessageOptions.DontRequireReceiver);
            // The row sorter's cache is reset after the broadcast so that it works from the new
            // set of sprites.
            var sorter = unit.GetComponent<RowSpriteLayerFixup>();
            sorter.ResetCache();
        }

       
    }
}
