/*
 * Holds one sub_categories row, under a category id that may be null; Lookup lists all of them
 * ordered by subCategoryID.
 */
using System;

namespace Entity
{
    /// <summary>A row of table sub_categories.</summary>
    public class SubCategory
    {
        public int subCategoryID { get; set; }
        public int? categoryID { get; set; }
        public string subCategoryName { get; set; }
        public string description { get; set; }
        public bool isActive { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}
