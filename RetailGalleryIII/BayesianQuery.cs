using System;
using System.Collections;
using DataProxy;

namespace RetailGalleryIII
{
    /// <summary>
    /// The option lists of the custom image form: instrument types, makes, styles and woods, as
    /// the wizard and the library filter already read them.
    /// </summary>
    class BayesianQuery : DBConnection
    {
        public ArrayList getAllTypesComboInfo()
        {
            return new ImageWizardQuery().getAllTypesComboInfo();
        }

        public ArrayList getAllMakesComboInfo()
        {
            return new FilterQuery().AllMakeListInfo();
        }

        public ArrayList getAllStylesComboInfo()
        {
            return new ImageWizardQuery().getAllStylesComboInfo();
        }

        /// <summary>
        /// Top and back woods in one list, each name once.
        /// </summary>
        public ArrayList getAllWoodComboInfo()
        {
            FilterQuery filterQuery = new FilterQuery();
            ArrayList woods = filterQuery.AllTopWoodListInfo();
            foreach (string wood in filterQuery.AllBackWoodListInfo())
            {
                if (!woods.Contains(wood))
                    woods.Add(wood);
            }
            return woods;
        }
    }
}
