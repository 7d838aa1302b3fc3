/*
 * Keeps the category list stored in AppGlobals.DataFile: it seeds defaults, finds categories by
 * name, checks names before adding or renaming, and applies an edited list back onto the stored
 * one. Names are compared only after diacritic removal, lowercasing and trimming. SaveCategories
 * takes an undo snapshot, then matches the edited list to the stored one by Id, renaming matches,
 * appending new entries and removing the rest. Transactions of removed categories move to a lazily
 * created placeholder category, which this class never adds to the Categories list.
 */
using System;
using System.Collections.Generic;
using GF.Common.Objects;
using GF.Common.Utils;
using BRIRETO.Localization;

namespace BRIRETO.BLL
{
	public class CategoryBLL : BLLBase
	{
		public CategoryBLL(AppGlobals appGlobals)
		{
			GFAssert.NotNull(appGlobals);
			this.AppGlobals = appGlobals;
		}
		
		private Category CreateCategory(string name, DateTime lastModified)
		{
			Category newCat = new Category();
			newCat.Name = name;
			newCat.LastUpdate = lastModified;
			
			return newCat;
		}
		
		/// <summary>
		/// Appends 21 fixed names without checking for existing ones, so calling it on a non-empty
		/// file creates duplicates; it does not set IsDirty.
		/// </summary>
		public void AddDefaultCategories()
		{
			List<string> categories = new List<string>();
			categories.Add("Books");
			categories.Add("Business Services");
			categories.Add("Car");
			categories.Add("Cash");
			categories.Add("Charity");
			categories.Add("Clothing");
			categories.Add("Consulting");
			categories.Add("Entertainment");
			categories.Add("Fuel");
			categories.Add("Gifts");
			categories.Add("Groceries");
			categories.Add("Home");
			categories.Add("Insurance");
			categories.Add("Investing");
			categories.Add("Liquors");
			categories.Add("Maintenance");
			categories.Add("Pharmacy");
			categories.Add("Restaurants");
			categories.Add("Salary");
			categories.Add("Taxes");
			categories.Add("Utilities");
			
			categories.Sort();
			
			// Read once so every default category gets the same LastUpdate.
			DateTime now = DateTime.Now;
			foreach (string cat in categories)
				this.AppGlobals.DataFile.Categories.Add(this.CreateCategory(cat, now));
		}
		
		public List<Category> GetCategories()
		{
			// Sorts the stored list in place and returns that same list, so callers see and can
			// change the live data, not a copy.
			this.AppGlobals.DataFile.Categories.Sort(CategoryBLL.SortCategories);
			return this.AppGlobals.DataFile.Categories;
		}
		
		private static int SortCategories(Category c1, Category c2)
		{
			return c1.Name.CompareTo(c2.Name);
		}
		
		public Category GetCategoryByName(string categoryName)
		{
			Category category = null;
			// The query and each stored name go through the same normalization, so case and
			// surrounding spaces don't block a match; the first match wins and null means none.
			categoryName = StringLib.RemoveDiacritics(categoryName).ToLower().Trim();
			string tempCat = null;
			foreach (Category cat in this.AppGlobals.DataFile.Categories)
			{
				tempCat = StringLib.RemoveDiacritics(cat.Name).ToLower().Trim();
				if (tempCat.Equals(categoryName))
				{
					category = cat;
					break;
				}
			}
			
			return category;
		}
		
		/// <summary>
		/// Built on first request with Guid.Empty as Id and a fixed LastUpdate, then cached on
		/// DataFile; MainBLL.ClearAppGlobals sets it back to null, so each new or opened file gets
		/// a fresh instance.
		/// </summary>
		public Category GetNotSpecifiedCategory()
		{
			if( this.AppGlobals.DataFile.NotSpecifiedCategory == null )
			{
				Category notSpecC = new Category();
				notSpecC.Id = Guid.Empty;
				notSpecC.Name = Res.notSpecifiedCategory;
				notSpecC.LastUpdate = new DateTime(2008, 1, 1);
				
				this.AppGlobals.DataFile.NotSpecifiedCategory = notSpecC;
			}
			
			return this.AppGlobals.DataFile.NotSpecifiedCategory;
		}

		/// <summary>
		/// originalCategoryName is null when adding and holds the old name when renaming; stored
		/// entries equal to that old name are skipped. So renaming "Car" to "car" passes, while
		/// renaming "Car" to "fuel" throws when "Fuel" exists. Null or blank names always throw.
		/// </summary>
		public void CheckCategoryAddEdit(List<Category> existingCategories, string category, string originalCategoryName)
		{
			
			if (category == null)
				throw new GFException(Res.errEnterCategoryName);
			
			if( category.Trim().Length == 0 )
				throw new GFException(Res.errEnterCategoryName);
			
			bool alreadyExists = false;
			
			//remove diacritics and change case for case-insensitive comparison
			category = StringLib.RemoveDiacritics(category).ToLower().Trim();
			if( originalCategoryName != null )
				originalCategoryName = StringLib.RemoveDiacritics(originalCategoryName).ToLower().Trim();
			
			string tempCat = null;
			string name;
			
			//loop for the entered category in the given categories
			foreach (Category dfCat in existingCategories)
			{
				name = dfCat.Name;
				tempCat = StringLib.RemoveDiacritics(name).ToLower().Trim();
				if (tempCat.Equals(category))
				{
					if( originalCategoryName != null )
					{
						if( originalCategoryName.Equals(tempCat) )
						{
							//we are editing a category and the name did not change
							alreadyExists = false;
							continue;
						}
						else
						{
							//we are editing a category, the name changed and the 
							//name matches some other category's name ==> Error
							alreadyExists = true;
							break;
						}
					}
					else
					{
						//we are in no edit mode yet the entered name for the 
						//other category matches this name ==> Error
						alreadyExists = true;
						break;
					}
				}
			}
			
			if (alreadyExists)
				throw new GFException(Res.errCategoryAlreadyExists);
		}
		
		public int GetCategoryNameMaximumLength()
		{
			return 40;	
		}

		/// <summary>
		/// The snapshot is taken before any change so undo restores the old list. oldCategories is
		/// the stored list itself, so additions below land directly in DataFile.Categories.
		/// </summary>
		public void SaveCategories(List<Category> newCategories)
		{
			this.AppGlobals.SaveHistory(Res.undoText_ManageCategories);
			List<Category> oldCategories = this.AppGlobals.DataFile.Categories;
		
			this.AddNewAndEdited(newCategories, oldCategories);
			this.DeleteRemovedCategoris(newCategories, oldCategories);
		}
		
		/// <summary>
		/// Matching is by Id only; an entry whose Id is not stored is appended as is, so a new
		/// category needs an Id distinct from every stored one.
		/// </summary>
		private void AddNewAndEdited(List<Category> categoriesToCheck, List<Category> existingCategories)
		{
			Category existingOne = null;
			
			foreach (Category cat in categoriesToCheck)
			{
				existingOne = existingCategories.Find( p => p.Id.Equals(cat.Id) );
				if( existingOne != null )
					UpdateExisting(existingOne, cat.Name);
				else
					AddNew(cat);
			}
		}
		
		private void AddNew(Category newCat)
		{
			AppGlobals.DataFile.Categories.Add(newCat);
			AppGlobals.DataFile.IsDirty = true;
		}
		
		/// <summary>
		/// Each matched category gets a new LastUpdate and marks the file dirty, even when its name
		/// is unchanged.
		/// </summary>
		private void UpdateExisting(Category existing, string newName)
		{
			existing.Name = newName;
			existing.LastUpdate = DateTime.Now;
			AppGlobals.DataFile.IsDirty = true;
		}
		
		private void DeleteRemovedCategoris(List<Category> categoriesToCheck, List<Category> existingCategories)
		{
			Category existingOne = null;
			// Removals are collected first because removing from existingCategories while
			// enumerating it would throw.
			List<Category> toDelete = new List<Category>();
			foreach (Category cat in existingCategories)
			{
				existingOne = categoriesToCheck.Find( p => cat.Id.Equals(p.Id) );
				if( existingOne == null )
					toDelete.Add(cat);
			}
			
			Category notSpecifiedCategory = GetNotSpecifiedCategory();
			
			foreach (Category cat in toDelete)
			{
				// Each transaction is repointed by both reference and Id and added to the
				// placeholder's list; the removed category's own Transactions list is left as it
				// was.
				foreach (Transaction tr in cat.Transactions)
				{
					tr.Category = notSpecifiedCategory;
					tr.CategoryId = notSpecifiedCategory.Id;
					notSpecifiedCategory.Transactions.Add(tr);
				}
				existingCategories.Remove(cat);
				AppGlobals.DataFile.IsDirty = true;
			}
		}
	}
}
