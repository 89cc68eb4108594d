/*
 * Keeps register descriptions in memory, either in a dictionary keyed by address or in a
 * fixed-size array of slots. The dictionary form also turns its entries into
 * "address,typeName,description" lines and reads such lines back, skipping any line it cannot use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyreMex
{
    // used to save/load tags by address:
    public class TagManager_dynamic
    {
        Dictionary<int, sfReg.reg_description> tags;

        public TagManager_dynamic()
        {
            tags = new Dictionary<int, sfReg.reg_description>();
        }

        /// <summary>
        /// An entry that already exists is first updated in place, so holders of the old object see
        /// the new type and description. After that, the key always gets a new object.
        /// </summary>
        public void AddorUpdateTag(int addr, mbtype type, string description)
        {
            if (tags.Keys.Contains(addr))
            {
                tags[addr].Type = type;
                tags[addr].Description = description;
            }
            tags[addr] = new sfReg.reg_description(description,addr,type);
        }

        public void AddorUpdateTag(sfReg.reg_description tag)
        {
            tags[tag.Address] = tag;
        }

        public sfReg.reg_description getTag(int addr)
        {
            if (tags.Keys.Contains(addr))
            {
                return tags[addr];
            }
            return null;
        }

        public void RemoveTag(int addr)
        {
            if (tags.Keys.Contains(addr))
            {
                tags.Remove(addr);
            }
        }
        
        public string[] saveTags()
        {
            string[] save_tags = new string[tags.Count];
            int i = 0;
            foreach (sfReg.reg_description tag in tags.Values)
            {
                // Lines come out in dictionary enumeration order. A comma inside the description
                // survives loading, because loadTags splits into at most three fields.
                save_tags[i] = tag.Address.ToString() + "," + tag.Type.Name + "," + tag.Description;
                i++;
            }
            return save_tags;
        }

        public void loadTags(string[] load_tags)
        {
            foreach (string tagline in load_tags)
            {
                try
                {
                    // Lines with fewer than three fields or a non-integer address are skipped. Any
                    // exception raised while a line is handled skips only that line.
                    string[] vals = tagline.Split(new char[] { ',' }, 3);
                    int addr;
                    if (vals.Length >= 3)
                    {
                        if (int.TryParse(vals[0], out addr))
                        {
                            AddorUpdateTag(addr, sfReg.getTypeFromName(vals[1]), vals[2]);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        internal IEnumerable<sfReg.reg_description> GetAllTags()
        {
            // Returns the dictionary's live value collection, so it reflects later changes and
            // must not be enumerated while tags are added or removed.
            return tags.Values;
        }
    }

    internal class TagManager_static
    {
        sfReg.reg_description[] tags;

        public TagManager_static(int numTags)
        {
            // With zero or a negative count, no array is created.
            if (numTags > 0)
            {
                tags = new sfReg.reg_description[numTags];
            }
        }

        public void AddorUpdateTag(int index, int addr, mbtype type, string description)
        {
            // Indexes at or past the array length are ignored.
            if (index < tags.Length)
            {
                if (tags[index] == null)
                {
                    tags[index] = new sfReg.reg_description();
                }
                tags[index].Address = addr;
                tags[index].Type = type;
                // A null or empty description keeps the slot's earlier description.
                if (!string.IsNullOrEmpty(description))
                    tags[index].Description = description;
            }
        }

        public void DeleteTag(int index)
        {
            if (index < tags.Length)
            {
                // Deleting leaves an empty slot, which getTag reports as null, the same result as
                // for an out-of-range index.
                tags[index] = null;
            }
        }

        public sfReg.reg_description getTag(int index)
        {
            if (index < tags.Length)
            {
                if (tags[index] != null)
                {
                    return tags[index];
                }
            }
            return null;
        }
    }
}
