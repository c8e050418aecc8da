/*
 * Keeps an array name, a list of Setter objects and a start-index flag for setting array contents,
 * and moves them to and from AML. Load replaces the list with the stored Setter objects, and Save
 * replaces the stored objects with the current list, so PropertyList and the AML objects stay in
 * step. RArrayName checks the name before execution by throwing when it is null or empty.
 */
using BelveNex.Plugins.Core.Data;
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace BelveNex.Plugins.Core.Binders.Array
{
    /// <summary>
    /// Sets an array
    /// </summary>
    public class SetArrayBinder : GenericBinder
    {
        private string _ArrayName;
        /// <summary>
        /// A boolean flag stored under the StartIndexZero key. It is read with GetBoolean and
        /// written on every Save.
        /// </summary>
        private bool _StartIndex;

        const string PArrayName = "NAME";
        const string PStartIndex = "StartIndexZero";

        public SetArrayBinder()
        {
            // Created here so that Load and Save can use the list on a new binder without a null
            // check.
            PropertyList = new ObservableCollection<Setter>();
        }

        public ObservableCollection<Setter> PropertyList { get; set; }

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

        public bool StartIndex
        {
            get
            {
                return _StartIndex;
            }
            set
            {
                _StartIndex = value;
                RaisePropertyChanged("StartIndex");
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


        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ArrayName = p.GetString(PArrayName);

            // Clearing first keeps a repeated Load from appending the same setters twice.
            PropertyList.Clear();
            foreach (var i in p.GetObjects<Setter>())
                PropertyList.Add(i);

            StartIndex = p.GetBoolean(PStartIndex);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PArrayName, ArrayName);

            // The stored objects are always removed, so an emptied setter list does not bring the
            // old setters back, as in InsertRowBinder.
            p.RemoveObjects();
            if (PropertyList.Count > 0)
            {
                p.AddObjects(PropertyList);
            }

            p.Set(PStartIndex, StartIndex);

        }
    }
}
