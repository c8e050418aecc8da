/*
 * Carries the settings of an array resize: the array name and the new size, both kept as text,
 * moved to and from the NAME and SIZE AML keys by Load and Save, with change notification on each
 * setter. RArrayName throws MissingRequiredParameterException for a null or empty name, and
 * RNewSize converts the size text through the inherited GetInt under the SIZE key.
 */
using System;
using System.Text;

namespace BelveNex.Plugins.Core.Binders.Array
{
    public class ReDimArrayBinder : GenericBinder
    {
        private string _ArrayName;
        /// <summary>
        /// Held as text, so whatever the AML holds is kept until RNewSize converts it.
        /// </summary>
        private string _NewSize;

        const string PArrayName = "NAME";
        const string PNewSize = "SIZE";
        
        public string ArrayName
        {
            get
            {
                return _ArrayName;
            }
            set
            {
                _ArrayName = value;
                RaisePropertyChanged("ArrayName");
            }
        }

        public string NewSize
        {
            get
            {
                return _NewSize;
            }
            set
            {
                _NewSize = value;
                RaisePropertyChanged("NewSize");
            }
        }


        public string RArrayName
        {
            get
            {
                if (string.IsNullOrEmpty(ArrayName))
                    throw new MissingRequiredParameterException(PArrayName);
                return ArrayName;
            }
        }

        public int RNewSize
        {
            get
            {
                return GetInt(PNewSize, NewSize);
            }
        }


        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ArrayName = p.GetString(PArrayName);
            NewSize = p.GetString(PNewSize);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PArrayName, ArrayName);
            p.Set(PNewSize, NewSize);
        }


    }
}
