/*
 * Checks that, after any single add, insert, remove, move or replace, MarcacaoCollection relinks
 * every element's MarcacaoAnterior to the element now just before it. The first element must point
 * to a separate placeholder rather than to anything in the list. The Theory cases cover the first,
 * middle and last positions, plus moves toward either end.
 */
using Datalogger.Domain;
using Xunit;

namespace Datalogger.Tests
{
    public class MarcacaoCollectionTests
    {
        [Theory]
        [InlineData("Add", 0, 0)]
        [InlineData("Insert", 0, 0)]
        [InlineData("Insert", 2, 0)]
        [InlineData("Remove", 0, 0)]
        [InlineData("Remove", 2, 0)]
        [InlineData("Remove", 4, 0)]
        [InlineData("Move", 0, 2)]
        [InlineData("Move", 1, 3)]
        [InlineData("Move", 3, 1)]
        [InlineData("Move", 0, 4)]
        [InlineData("Move", 3, 0)]
        [InlineData("Replace", 0, 0)]
        [InlineData("Replace", 2, 0)]
        [InlineData("Replace", 4, 0)]
        public void EveryMarkerIsLinkedToTheOneBeforeIt(string change, int index, int newIndex)
        {
            var marcacoes = new MarcacaoCollection();
            // Each marker is added to a five-element list A to E, with the collection's current
            // count as its second argument.
            foreach (var nome in new[] { "A", "B", "C", "D", "E" })
                marcacoes.Add(new Marcacao(nome, marcacoes.Count));
            // X is built outside the collection, so only the operation under test can put it in
            // the list.
            var x = new Marcacao("X", 9);

            switch (change)
            {
                case "Add": marcacoes.Add(x); break;
                case "Insert": marcacoes.Insert(index, x); break;
                case "Remove": marcacoes.RemoveAt(index); break;
                case "Move": marcacoes.Move(index, newIndex); break;
                case "Replace": marcacoes[index] = x; break;
            }

            // The head's predecessor must be a placeholder with an empty Descricao that is not a
            // list member, so the chain never loops back into the collection.
            var first = marcacoes[0].MarcacaoAnterior;
            Assert.Equal(string.Empty, first.Descricao);
            Assert.DoesNotContain(first, marcacoes);
            // Reference equality is checked, not value equality, so a relinked copy would fail.
            for (var i = 1; i < marcacoes.Count; i++)
                Assert.Same(marcacoes[i - 1], marcacoes[i].MarcacaoAnterior);
        }
    }
}
