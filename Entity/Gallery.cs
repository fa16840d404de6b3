/*
 * An image row linked by mealID or dealID; each is nullable and stays null when its column is
 * NULL.
 */
using System;

namespace Entity
{
    /// <summary>A row of table galleries.</summary>
    public class Gallery
    {
        public int galleryID { get; set; }
        public int? mealID { get; set; }
        public int? dealID { get; set; }
        public string image { get; set; }
        public DateTime? dateCreated { get; set; }
    }
}
