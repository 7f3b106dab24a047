using System;
using System.Linq;
    
namespace BusinessEntityLayer
{
    /// <summary>
    /// Carries the database server, database name, user and password for a connection.
    /// </summary>
    public class BELLogin: System.IDisposable
    {
        #region MiembrosDatosPrivados
        /// <summary>
        /// Miembros de Datos privados
        /// </summary>
        private Boolean disposed = false; //variable interna que indica si el objeto ya fue liberado
        private string _Server; //variable interna que representa el nombre del servidor
        private string _Database; // variable interna que representa el nombre de la BD que se conectara
        private string _uid; // variable interna que representa el usuario de conexión
        private string _pwd; // variable interna que representa la contraseña del usuario de conexión
        #endregion
        #region MiembrosDatosPublicos
        /// <summary>
        /// Miembros de Datos publicos
        /// </summary>
        public string server
        {
            get { return _Server; }
            set { this._Server = value; }

        }
        public string database
        {
            get { return _Database; }
            set { this._Database = value; }

        }
        public string uid
        {
            get { return _uid; }
            set { this._uid = value; }

        }
        public string pwd
        {
            get { return _pwd; }
            set { this._pwd = value; }

        }
        #endregion
        #region Constructörs
        /// <summary>
        /// Every setting starts as empty text rather than null, so callers can read them before
        /// assigning.
        /// </summary>
        public BELLogin() // constructor vacio del objeto
        {
            this._Server = "";
            this._Database = "";
            this._uid = "";
            this._pwd = "";
        }
        public BELLogin(string vserver, string vdatabase, string vuid, string vpwd) // constructor que asigna los valores recibidos
        {
            // Arguments are stored as given, with no check; a null argument leaves that setting
            // null.
            this._Server = vserver;
            this._Database = vdatabase;
            this._uid = vuid;
            this._pwd = vpwd;           
        }      
        #endregion 
        #region Destructörs
        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            // Dispose only sets the disposed flag. All four settings, password included, keep
            // their values, and the properties can still be read and written afterwards. A second
            // call finds the flag already set and changes nothing.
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
        ~BELLogin()
        {   
            // Runs only when Dispose was never called, because Dispose removes the object from
            // finalization.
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
