/*
 * Holds one tunable value's descriptive fields, current and default values, a scratch value and a
 * list of values, raising a change notification only when TempValue is set.
 */
using System.Collections.Generic;
using System.ComponentModel;


namespace BrivaNix.HelpFunc
{
    public class Tunner : INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public int type { get; set; }
        public string num { get; set; }
        public string name { get; set; }
        public string desp { get; set; }
        public double precision { get; set; }

        public double CurrentValue { get; set; }
        public double DefaultValue { get; set; }

        public int count { get; set; }

        private double    _tmp;
        public double TempValue
        {
            get { return _tmp; }
            // Only this setter notifies; setting the auto-properties raises no PropertyChanged.
            set
            {
                _tmp = value;
                if(PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("TempValue"));
            }
        }

        private List<double>    _value;
        /// <summary>
        /// Returns the list itself, so callers edit it in place; GClear empties this same list.
        /// </summary>
        public List<double> GValue {
            get 
            {
                return _value;
            }
        }

        public Tunner()
        {
            // Created here so GValue is never null.
            _value = new List<double>();
            _tmp = 0;
        }

        public void GClear()
        {
            _value.Clear();
        }
    }
}
