using System;
namespace StarTrek.Weapon {
	using System.Collections.Generic;
    using StarTrek.Ship;
    using System.Xml;
    using System.Reflection;

    /// <summary>
    /// Keeps each weapon's Parent in step with membership: Add sets it to this list's ship, and
    /// Remove sets it to null.
    /// </summary>
    public class WeaponList: ICollection<iWeapon>
    {
        private iShip cParent;

        public WeaponList(iShip Parent)
        {
            cParent = Parent;
        }

        /// <summary>
        /// Finds the first type of the given weapon
        /// </summary>
        /// <param name="weapon"></param>
        /// <returns></returns>
        public iWeapon GetWeaponType(string weapon)
        {
            // Matches the exact runtime type named under StarTrek.Weapon in this assembly, so
            // subclasses do not match. An unknown name resolves to no type, and the method returns
            // null.
            return cWeapon.Find((w) => w.GetType().Equals(Assembly.GetExecutingAssembly().GetType("StarTrek.Weapon." + weapon)));
        }

        public iWeapon GetWeaponName(string weapon)
        {
            // Ordinal, case-sensitive comparison that returns the first match, or null if none.
            return cWeapon.Find((w) => string.Equals(w.Name, weapon));
        }

        /// <summary>
        /// Loads a given Xml node, finds and populates all of the weapons on it, puts into the parent
        /// </summary>
        /// <param name="given"></param>
        /// <param name="Parent"></param>
        /// <returns></returns>
        internal static WeaponList LoadWeapon(XmlNode given, BaseShip Parent)
        {
            WeaponList rVal = new WeaponList(Parent);
            iWeapon wep;
            foreach (XmlNode val in given.ChildNodes)
            {
                // Each child element name must be a class in StarTrek.Weapon that has a public
                // parameterless constructor and implements iWeapon. Other elements are skipped
                // without error.
                wep = Assembly.GetExecutingAssembly().GetType("StarTrek.Weapon." + val.Name)?.GetConstructor(Type.EmptyTypes)?.Invoke(new object[0]) as iWeapon;
                if (wep != null)
                {
                    // Load runs before Add, and Add then sets Parent.
                    wep.Load(val);
                    rVal.Add(wep);
                }
            }
            // Replaces the ship's whole weapon list rather than merging into it.
            Parent.Weapons = rVal;
            return rVal;
        }

        /// <summary>
        /// Contains the full list methods
        /// </summary>
        private List<iWeapon> cWeapon = new List<iWeapon>();
        /// <summary>
        /// Used to control the linkage between the ship and the weapon
        /// </summary>
        internal List<iWeapon> InnerList
        {
            // Changes made through this list bypass the Parent linkage that Add and Remove keep.
            get { return cWeapon; }
        }

        /// <summary>
        /// Add the wapon to the collection
        /// </summary>
        /// <param name="item"></param>
        public void Add(iWeapon item)
        {
            cWeapon.Add(item);
            item.Parent=cParent;
        }

        /// <summary>
        /// Remove all weapons from the collecbtion
        /// </summary>
        public void Clear()
        {
            // Unlike Remove, this leaves each cleared weapon's Parent unchanged.
            cWeapon.Clear();
        }

        /// <summary>
        /// Confirm the item existes in collecbtion
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(iWeapon item)
        {
            return cWeapon.Contains(item);
        }

        public void CopyTo(iWeapon[] array, int arrayIndex)
        {
            cWeapon.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return cWeapon.Count; }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<iWeapon>)cWeapon).IsReadOnly; }
        }

        public bool Remove(iWeapon item)
        {
            // Parent is cleared even when the item is not in the list.
            item.Parent = null;
            return cWeapon.Remove(item);
        }

        public IEnumerator<iWeapon> GetEnumerator()
        {
            return cWeapon.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return cWeapon.GetEnumerator();
        }
    }
}
