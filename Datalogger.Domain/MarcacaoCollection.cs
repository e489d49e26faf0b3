/*
 * Links each mark's MarcacaoAnterior to the item before it in the collection, with a new empty
 * Marcacao for the item at index 0. After the base class raises CollectionChanged, the override
 * relinks by action: an add links the new items and the one after them, a remove links the item
 * that slid into the gap, a move relinks around both positions, and a replace runs the remove step
 * and then the add step.
 */
namespace Datalogger.Domain
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Collections;
    using System.Linq;

    public class MarcacaoCollection : ObservableCollection<Marcacao>
    {
        #region Methods (5) 

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Handlers of CollectionChanged run in this call, before the relinking below, so
            // during a handler the links around the change are still the old ones.
            base.OnCollectionChanged(e);
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    OnItemsAdded(e.NewItems.OfType<Marcacao>().ToList(), e.NewStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    OnItemsRemoved(e.OldStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Move:
                    OnItemsMoved(e.NewStartingIndex, e.OldStartingIndex, e.NewItems.Count);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    OnItemsRemoved(e.OldStartingIndex);
                    OnItemsAdded(e.NewItems.OfType<Marcacao>().ToList(), e.NewStartingIndex);
                    break;
            }
        }

        protected virtual void OnItemsAdded(IList<Marcacao> itemsAdded, int startIndex)
        {
            var j = 0;
            // Inserting X at 1 into [A, B]: final is 2, the loop gives X the predecessor A, and B,
            // now at 2, gets X. Inserting at 0 gives the new item an empty mark instead.
            var final = startIndex + itemsAdded.Count;

            //O primeiro Add é realizado de forma diferente.
            if (startIndex == 0)
            {
                itemsAdded[0].MarcacaoAnterior = new Marcacao();
                startIndex = 1;
            }

            for (var i = startIndex; i < final; i++)
            {
                itemsAdded[j++].MarcacaoAnterior = this[i - 1];
            }

            // The item after the new ones now follows the last of them.
            if (final < this.Count)
                this[final].MarcacaoAnterior = this[final - 1];
        }

        protected virtual void OnItemsRemoved(int startIndex)
        {
            // Removing B from [A, B, C] leaves C at 1, which gets A; removing the first item gives
            // the new first an empty mark; removing the last leaves nothing to relink.
            if (startIndex < this.Count)
            {
                this[startIndex].MarcacaoAnterior = startIndex > 0 ? this[startIndex - 1] : new Marcacao();
            }

        }

        /// <summary>
        /// Each move touches only the first index, the old run, the new run and the item after each.
        /// </summary>
        protected virtual void OnItemsMoved(int newStartIndex, int oldStartIndex, int count)
        {
            // Moving A from 0 to 2 in [A, B, C] gives [B, C, A]: B, now first, gets an empty mark,
            // the old start becomes 1, then C gets B and A gets C.
            if (oldStartIndex == 0)
            {
                this[oldStartIndex].MarcacaoAnterior = new Marcacao();
                oldStartIndex = 1;
            }
            else if (newStartIndex == 0)
            {
                this[newStartIndex].MarcacaoAnterior = new Marcacao();
                newStartIndex = 1;
            }

            // For each moved item, its old position, its new position and the item right after
            // each are relinked.
            for (var i = 0; i < count; i++)
            {
                this[oldStartIndex + i].MarcacaoAnterior = this[oldStartIndex + i - 1];
                this[newStartIndex + i].MarcacaoAnterior = this[newStartIndex + i - 1];
                if (newStartIndex + i + 1 < this.Count)
                    this[newStartIndex + i + 1].MarcacaoAnterior = this[newStartIndex + i];
                if (oldStartIndex + i + 1 < this.Count)
                    this[oldStartIndex + i + 1].MarcacaoAnterior = this[oldStartIndex + i];
            }
        }

        #endregion Methods 
    }
}
