using System;
using System.Collections;
using System.Data.OleDb;

namespace DALSAVAN.User {
    /// <summary>
    /// Verwaltungsklasse für Nutzer
    /// </summary>
    public class NORRELIXUsers : CollectionBase {

        /// <summary>
        /// Liefert einen NORRELIXUser aus der Collection mit der angegebenen ID
        /// </summary>
        /// <param name="ID">ID des NORRELIXUsers</param>
        public NORRELIXUser GetByNORRELIXUserID(int ID) {
            // Stays null when the list is empty or no user has this ID, so callers must check for
            // null.
            NORRELIXUser User = null;

            // Linear search in list order; if several users share an ID, the first one wins.
            foreach (NORRELIXUser NORRELIXUserInCollection in List) {
                if (NORRELIXUserInCollection.ID == ID) {
                    User = NORRELIXUserInCollection;
                    break;
                }
            }

            return User;
        }


        #region CollectionBase Überschriebene Methoden

        /// <summary>
        /// Liest oder schreibt die Eigenschaft vom CollectionBase die das Element an der angegebenen Stelle aufnimmt bzw. zurück gibt
        /// </summary>
        public NORRELIXUser this[int index] {
            get {
                return (NORRELIXUser)List[index];
            } set {
                List[index] = value;
            }
        }

        public int Add(NORRELIXUser value) {
            // Returns the new position, which equals the previous Count: with three users in the
            // list the added one gets index 3.
            return (List.Add(value));
        }

        /// <summary>
        /// Einen Ennumerator zurückgeben
        /// </summary>
        public new IEnumerator GetEnumerator() {
            // Because this hides the base method rather than overriding it, code holding the list
            // as CollectionBase or IEnumerable gets the base enumerator instead.
            return new NORRELIXUsersEnumerator(this);
        }

        /// <summary>
        /// Nutzer in die Collection einfügen
        /// </summary>
        public void Insert(int index, NORRELIXUser value) {
            // The index may range from 0 to Count; Count appends at the end.
            List.Insert(index, value);
        }

        /// <summary>
        /// Suchen des Index vom Nutzer in der Collection
        /// </summary>
        public int IndexOf(NORRELIXUser value) {
            // Matching uses Equals on the object, not the ID, and returns -1 when the user is
            // absent.
            return (List.IndexOf(value));
        }

        /// <summary>
        /// Test ob Nutzer in der Collection existiert
        /// </summary>
        public bool Contains(NORRELIXUser value) {
            return (List.Contains(value));
        }

        /// <summary>
        /// Nutzer aus der Collection löschen
        /// </summary>
        public void Remove(NORRELIXUser value) {
            List.Remove(value);
        }

        /// <summary>
        /// Collection in das angegebenen Array kopieren
        /// </summary>
        public void CopyTo(NORRELIXUser[] array, int index) {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Alle Nutzer aus der Collection entfernen
        /// </summary>
        public void RemoveAll() {
            List.Clear();
        }

        #endregion
    }
}
