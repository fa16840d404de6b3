/*
 * A meal row plus lists of its item types, gallery images and add-ons.
 */
using System;
using System.Collections.Generic;

namespace Entity
{
    /// <summary>A row of table meals.</summary>
    public class Meal
    {
        public int mealID { get; set; }
        public int sellerID { get; set; }
        public int? categoryID { get; set; }
        public int? subCategoryID { get; set; }
        public int? foodCategoryID { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public decimal price { get; set; }
        public int? deliveryTime { get; set; }
        public string image { get; set; }
        public bool isActive { get; set; }
        public bool isFeatured { get; set; }
        public bool isSpeciality { get; set; }
        public DateTime? dateCreated { get; set; }
        /// <summary>
        /// These three lists are neither value types nor strings, so SqlHelper.Command skips them
        /// when a Meal is passed as arguments; on a new Meal they start null.
        /// </summary>
        public List<MealItemTypes> MealTypesList { get; set; }
        public List<Gallery> galleryItemList { get; set; }
        public List<AddOns> AddOnList { get; set; }
    }
}
