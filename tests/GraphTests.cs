/*
 * Tests for the graph and tree containers and the path searches over them, using index-based and
 * reference-based directed graphs that have a Start and an End node. The two shared lattices have
 * the same shape and costs, so every search variant can be checked against one expected best path,
 * B C M, scored by SumOfCosts. Other tests cover topological sort, depth-first and breadth-first
 * iteration, removal that bridges a node's predecessors to its successors, cycle detection, and
 * searches that throw a Hint on cycles. Tree tests check that removing a node lifts its children
 * to its parent and that removing the root fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvroLia;
using EvroLia.Graph;
using EvroLia.Messaging;
using EvroLia.Tree;
using Xunit;

namespace Tests
{
    public class GraphTests
    {
        /// <summary>Path quality for the searches: the sum of the node costs.</summary>
        public class SumOfCosts : IPathInformation<string, int>
        {
            /// <summary>
            /// Quality is the summed node cost, and a higher sum is the better path: B C M (1 + 9 +
            /// 1 = 11) beats A M (5 + 1 = 6).
            /// </summary>
            private int _sum;
            /// <summary>
            /// Each extension returns a new object, so the parent path keeps its own sum when it is
            /// extended in more than one way.
            /// </summary>
            public IPathInformation<string, int> GetInfoOfExtensionWith(string data, int costs) { return new SumOfCosts { _sum = _sum + costs }; }
            public int GetTotalQuality() { return _sum; }
        }

        // Start->A(5)->M(1)->End and Start->B(1)->C(9)->M: the best path B C M (11) starts with the
        // weaker node, so a greedy walk finds only A M (6).
        private static DirectedGraph_IndexBased<string, int> IndexLattice()
        {
            // Start is index 0 and End index 1, so the added nodes get A = 2, B = 3, C = 4 and M =
            // 5.
            var g = new DirectedGraph_IndexBased<string, int>();
            int a = g.AddNode("A", 5), b = g.AddNode("B", 1), c = g.AddNode("C", 9), m = g.AddNode("M", 1);
            g.AddEdge(0, a); g.AddEdge(0, b); g.AddEdge(a, m); g.AddEdge(b, c); g.AddEdge(c, m); g.AddEdge(m, 1);
            return g;
        }

        private static DirectedGraph_ReferenceBased_WithNodeList<string, int> ReferenceLattice()
        {
            var g = new DirectedGraph_ReferenceBased_WithNodeList<string, int>();
            // InsertNodeAfter links only from its node, so A and B get no successor until M and C
            // are inserted between them and the End.
            var a = g.InsertNodeAfter("A", 5, g.Start);
            var b = g.InsertNodeAfter("B", 1, g.Start);
            var m = g.InsertNodeBetween("M", 1, a, g.End);
            // C goes between B and M, giving B→C→M, the same shape as IndexLattice.
            g.InsertNodeBetween("C", 9, b, m);
            return g;
        }

        private static string Join(IEnumerable<object> data) { return string.Join(" ", data); }

        [Fact]
        public void IndexGraph_SortsBypassesRemovedNodesAndFindsCycles()
        {
            var g = IndexLattice();
            var order = new List<int>();
            Assert.True(g.TopSort(order));
            // Start, A, B, C, M, End: every node comes after all its predecessors.
            Assert.Equal(new[] { 0, 2, 3, 4, 5, 1 }, order);
            Assert.Equal("A M B C", Join(g.DepthFirstDataIterator().Cast<object>()));

            // Removing C (index 4) must bridge B straight to M, as GetSuccessors(3) checks below.
            g.RemoveNode(4);
            order.Clear();
            Assert.True(g.TopSort(order));
            Assert.Equal(new[] { 0, 2, 3, 5, 1 }, order);
            Assert.Equal(new[] { 5 }, g.GetSuccessors(3));
            Assert.Equal(new[] { 2, 3 }, g.GetPredecessors(5));
            // X gets an edge from A but none onward, so it cannot reach the End and is reported as
            // unconnected.
            g.AddEdge(2, g.AddNode("X"));
            Assert.Equal(new[] { 6 }, g.GetUnconnectedNodes());
            Assert.Equal("A B M X", Join(g.LinearActiveNodeIterator().Cast<object>()));

            // The edge M→B closes the loop B→M→B.
            g.AddEdge(5, 3);
            Assert.False(g.IsCycleFree());
            Assert.True(new DirectedGraph_IndexBased<string, int>(DirectedGraph_IndexBased<string, int>.DefaultCapacity).IsEmpty());
        }

        [Fact]
        public void ReferenceGraph_IteratesAndBridgesRemovedNode()
        {
            var g = new DirectedGraph_ReferenceBased<string, int>();
            var a = g.InsertNodeAfter("A", g.Start);
            var b = g.InsertNodeBetween("B", g.Start, g.End);
            var c = g.InsertNodeBetween("C", a, g.End);
            g.AddEdge(b, c);
            // Depth-first follows A to C before B. Breadth-first visits both of Start's successors
            // first.
            Assert.Equal("A C B", Join(g.DepthFirstDataIterator().Cast<object>()));
            Assert.Equal("A B C", Join(g.BreadthFirstDataIterator().Cast<object>()));

            // C's predecessors A and B are linked to its successor End. The End then has exactly
            // two predecessors, and two data nodes remain.
            g.RemoveNode(c);
            Assert.True(a.HasSuccessor(g.End) && b.HasSuccessor(g.End) && g.End.HasPredecessor(a));
            Assert.Equal(2, g.End.Predecessors.Count);
            Assert.Equal(2, g.GetTotalNumberOfNodes());
        }

        [Fact]
        public void NodeListGraph_BuildsFromIndexListAndFindsCycles()
        {
            Dictionary<int, int> translator;
            // Start->A,B; A->C; B->C; C->End
            var g = new DirectedGraph_ReferenceBased_WithNodeList<string, int>(new[] { "A", "B", "C" }, new List<int> { 1, 2, -1, 3, -1, 3, -1, 0, -1 }, out translator);
            // The input rows are Start, A, B and C, with 0 naming the End. In the graph Start is
            // 0, End 1 and A, B, C are 2, 3, 4, which matches the printed index list.
            Assert.Equal("\n0: 2 3 \n1: \n2: 4 \n3: 4 \n4: 1 ", g.WriteGraphAsIndexList());
            Assert.Equal(g.WriteGraphAsIndexList(), g.Clone().WriteGraphAsIndexList());
            // Searching a clone of the lattice must give the same best path as searching the
            // original.
            var cloneSearch = new BeamSearch_ReferenceBased<string, int, SumOfCosts>(10, ReferenceLattice().Clone());
            cloneSearch.FindPaths();
            Assert.Equal("B C M", string.Join(" ", cloneSearch.GetResultDataPaths().First()));

            // The translator maps input index 3 (C) and 1 (A) to the graph's nodes. The edge C→A
            // closes the loop A→C→A.
            g.AddEdge(g.GetNode(translator[3]), g.GetNode(translator[1]));
            Assert.False(g.IsCycleFree());
        }

        [Theory]
        [InlineData("ViterbiIndex")]
        [InlineData("BeamIndex")]
        [InlineData("ViterbiReference")]
        [InlineData("BeamReference")]
        public void Searches_FindTheBestPath(string finder)
        {
            List<string> best;
            if (finder.EndsWith("Index"))
            {
                var g = IndexLattice();
                PathFinder_IndexBased<string, int, SumOfCosts> search = finder == "ViterbiIndex"
                    ? (PathFinder_IndexBased<string, int, SumOfCosts>)new ViterbiBreadthFirstSearch_IndexBased<string, int, SumOfCosts>(g)
                    : new BeamSearch_IndexBased<string, int, SumOfCosts>(10, g);
                search.FindPaths();
                // The index path is turned into node data through g.GetData, so both graph kinds
                // compare as strings.
                best = search.GetPathAlternative(0).GetPathAsIndexSequence().Select(g.GetData).ToList();
            }
            else
            {
                var g = ReferenceLattice();
                PathFinder_ReferenceBased<string, int, SumOfCosts> search = finder == "ViterbiReference"
                    ? (PathFinder_ReferenceBased<string, int, SumOfCosts>)new ViterbiBreadthFirstSearch_ReferenceBased<string, int, SumOfCosts>(g)
                    : new BeamSearch_ReferenceBased<string, int, SumOfCosts>(10, g);
                search.FindPaths();
                best = search.GetResultDataPaths().First();
            }
            Assert.Equal("B C M", string.Join(" ", best));
        }

        [Theory]
        [InlineData(1, "A M")]
        [InlineData(2, "B C M|A M")]
        public void BeamSearch_KeepsOnlyTheBestPathsUpToTheWidth(int width, string expected)
        {
            // With width 1 only A (5) survives the first step over B (1), so the search misses B C
            // M. With width 2 both survive, and the results come out best first.
            var reference = new BeamSearch_ReferenceBased<string, int, SumOfCosts>(width, ReferenceLattice());
            reference.FindPaths();
            Assert.Equal(expected, string.Join("|", reference.GetResultDataPaths().Select(p => string.Join(" ", p))));

            var g = IndexLattice();
            var index = new BeamSearch_IndexBased<string, int, SumOfCosts>(width, g);
            index.FindPaths();
            Assert.Equal(expected, string.Join("|", index.GetResultPaths().Select(p => string.Join(" ",
                ((Path_IndexBased<string, int, SumOfCosts>)p).GetPathAsIndexSequence().Select(g.GetData)))));
        }

        [Fact]
        public void Searches_AbortOnCycle()
        {
            var g = ReferenceLattice();
            g.AddEdge(g.FindNodesWithData("M")[0], g.FindNodesWithData("B")[0]);
            var search = new BeamSearch_ReferenceBased<string, int, SumOfCosts>(10, g);
            // The Hint's message is the name of its HintType.
            Assert.Equal(HintType.InternalContradiction.ToString(), Assert.Throws<Hint>(() => search.FindPaths()).Message);

            // M->B on the index lattice too; without the round limit these searches never end.
            var index = IndexLattice();
            index.AddEdge(5, 3);
            foreach (System.Action findPaths in new System.Action[] { new BeamSearch_IndexBased<string, int, SumOfCosts>(10, index).FindPaths,
                new ViterbiBreadthFirstSearch_IndexBased<string, int, SumOfCosts>(index).FindPaths, new ViterbiBreadthFirstSearch_ReferenceBased<string, int, SumOfCosts>(g).FindPaths })
            {
                // Each search runs on a task and must throw within 10 seconds, so a search that
                // never ends fails the test instead of hanging it.
                Assert.True(Task.Run(() => Assert.Throws<Hint>(findPaths)).Wait(10000));
            }
        }

        [Fact]
        public void NodeListGraph_TopSortGivesThisGraphsIndices()
        {
            // b (slot 3) must come before a (slot 2), although the copy used for sorting meets b first.
            var g = new DirectedGraph_ReferenceBased_WithNodeList<string, int>();
            var a = g.InsertNode("a");
            var b = g.InsertNodeAfter("b", g.Start);
            g.AddEdge(b, a);
            g.AddEdge(a, g.End);
            var order = new List<int>();
            Assert.True(g.TopSort(order));
            // Expected order: Start 0, b at 3, a at 2, End 1.
            Assert.Equal(new[] { 0, 3, 2, 1 }, order);
        }

        [Fact]
        public void AdjacencyTree_IteratesAndLiftsChildrenOfRemovedNode()
        {
            var t = new Tree_AdjacencyList<string, int>("root");
            int a = t.InsertNode(Tree_AdjacencyList<string, int>.RootIndex, "a", 0);
            t.InsertNode(Tree_AdjacencyList<string, int>.RootIndex, "b", 0);
            int c = t.InsertNode(a, "c", 0);
            Assert.Equal("root a c b", Join(t.DepthFirstIterator().Cast<object>()));
            Assert.Equal("root a b c", Join(t.BreadthFirstIterator().Cast<object>()));

            t.RemoveNode(a);
            // Removing a lifts c to the root, whose index is 0.
            Assert.Equal(0, t.GetParentIndex(c));
            Assert.Equal("root b c", Join(t.DepthFirstIterator().Cast<object>()));
        }

        [Fact]
        public void ReferenceTrees_IterateAndLiftChildrenOfRemovedNode()
        {
            int index;
            var listed = new Tree_ReferenceBased_WithNodeList<string, int>("root");
            var a = listed.InsertNode(out index, listed.Root, "a", 0);
            listed.InsertNode(out index, listed.Root, "b", 0);
            var c = listed.InsertNode(out index, a, "c", 0);
            // The root takes index 0 and a, b, c take 1, 2, 3 in the order they were inserted.
            Assert.Equal(3, index);
            Assert.Equal("root a c b", Join(listed.DepthFirstIterator().Cast<object>()));
            Assert.Equal("root a b c", Join(listed.BreadthFirstIterator().Cast<object>()));

            listed.RemoveNode(a);
            Assert.Same(listed.Root, c.Parent);
            Assert.Equal("root b c", Join(listed.DepthFirstIterator().Cast<object>()));

            // Removing the root fails and keeps the tree whole.
            Assert.ThrowsAny<System.Exception>(() => listed.RemoveNode(listed.Root));
            Assert.Equal("root b c", Join(listed.DepthFirstIterator().Cast<object>()));
        }
    }
}
