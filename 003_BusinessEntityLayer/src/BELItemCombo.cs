using System;
using System.Linq;

namespace BusinessEntityLayer
{
    /// <summary>
    /// Pairs a numeric code with its display text for a selection list; nothing in it needs
    /// releasing.
    /// </summary>
    public class BELItemCombo : System.IDisposable
    {
        #region MiembrosDatosPrivados
        /// <summary>
        /// Miembros de Datos privados
        /// </summary>
        private Boolean disposed = false;    
        private int _ID;
        private string _value;
        #endregion
        #region MiembrosDatosPublicos
        /// <summary>
        /// Miembros de Datos publicos
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { this._ID = value; }
        }      
        public string value
        {
            get { return _value; }
            // Inside this setter, value is the incoming argument, not the property of the same
            // name, so this stores the new text and does not recurse.
            set { this._value = value; }
        }
        #endregion
        #region Constructörs
        public BELItemCombo() // Default constructor
        {
            // An item built without arguments starts as code 0 with empty text, not null.
            this._ID = 0;
            this._value = "";
        }
        
        public BELItemCombo(Int32 vID, string vValue)
        {
            // Both arguments are stored as given; null text or a code repeated by another item is
            // accepted.
            this._ID = vID;
            this._value = vValue;           
        }      
        #endregion 
        #region Destructörs
        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            // Dispose(true) runs first, so if it throws, the finalizer stays registered.
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
       // Use C# destructor syntax for finalization code.
       // This destructor will run only if the Dispose method
       // does not get called.
       // It gives your base class the opportunity to finalize.
       // Do not provide destructor in types derived from this class.
        ~BELItemCombo()
        {   
            Dispose(false);
        }
        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code.
        // If disposing equals false, the method has been called by the 
        // runtime from inside the finalizer.
        protected virtual void Dispose(Boolean disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
            // Note disposing has been done.
            disposed = true;
            }
        }
    }
    #endregion
}
