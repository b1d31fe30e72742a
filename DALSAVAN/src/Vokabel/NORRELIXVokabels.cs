using System;
using System.Collections;

namespace DALSAVAN.Vokabel {
    /// <summary>
    /// Klasse mit Vokabeln, implementiert die Listenklasse von CollectionBase für die Verwaltung von Vokabeln
    /// </summary>
    public class NORRELIXVokabels : CollectionBase {
        /// <summary>
        /// Liefert eine Vokabel aus der Collection mit der angegebenen ID
        /// </summary>
        /// <param name="VokabelID">ID der Vokabel</param>
        public NORRELIXVokabel GetByNORRELIXVokabelID(int VokabelID) {
            // Stays null when the list is empty or no vocabulary entry has this ID, so callers
            // must check for null.
            NORRELIXVokabel Vokabel = null;

            // Linear search in list order; if several entries share an ID, the first one wins.
            foreach (NORRELIXVokabel VokabelInCollection in List) {
                if (VokabelInCollection.ID == VokabelID) {
                    Vokabel = VokabelInCollection;
                    break;
                }
            }

            return Vokabel;
        }

        #region CollectionBase Überschriebene Methoden

        /// <summary>
        /// Liest oder schreibt die Eigenschaft vom CollectionBase die das Element an der angegebenen Stelle aufnimmt bzw. zurück gibt
        /// </summary>
        public NORRELIXVokabel this[int index] {
            get {
                return (NORRELIXVokabel)List[index];
            }
            set {
                List[index] = value;
            }
        }

        public int Add(NORRELIXVokabel value) {
            // Returns the new position, which equals the previous Count: with five entries in the
            // list the added one gets index 5.
            return (List.Add(value));
        }

        /// <summary>
        /// Einen Ennumerator der Vokabeln zurückgeben
        /// </summary>
        public new IEnumerator GetEnumerator() {
            // Because this hides the base method rather than overriding it, code holding the list
            // as CollectionBase or IEnumerable gets the base enumerator instead.
            return new NORRELIXVokabelsEnumerator(this);
        }

        /// <summary>
        /// Vokabel in die Collection einfügen
        /// </summary>
        public void Insert(int index, NORRELIXVokabel value) {
            // The index may range from 0 to Count; Count appends at the end.
            List.Insert(index, value);
        }

        /// <summary>
        /// Suchen des Index der Vokabel in der Collection
        /// </summary>
        public int IndexOf(NORRELIXVokabel value) {
            // Matching uses Equals on the object, not the ID, and returns -1 when the entry is
            // absent.
            return (List.IndexOf(value));
        }

        /// <summary>
        /// Test ob Vokabel in der Collection existiert
        /// </summary>
        public bool Contains(NORRELIXVokabel value) {
            return (List.Contains(value));
        }

        /// <summary>
        /// Vokabel aus der Collection löschen
        /// </summary>
        public void Remove(NORRELIXVokabel value) {
            List.Remove(value);
        }

        /// <summary>
        /// Collection in das angegebenen Array kopieren
        /// </summary>
        public void CopyTo(NORRELIXVokabel[] array, int index) {
            // The array needs room for Count entries starting at index.
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Alle Vokabeln aus der Collection entfernen
        /// </summary>
        public void RemoveAll() {
            List.Clear();
        }
        #endregion
    }
}
