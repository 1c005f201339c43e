/*
 * Builds a directed graph of character proposals, one node per proposal, from either a graph of
 * characters or a flat character list plus an integer topology. The character-graph overload walks
 * the characters breadth first. It keeps a map from each visited character node to its proposal
 * nodes, so a character reached again only gets new edges. The list overload replays the topology
 * sequence, sharing a map from 1-based character index to proposal node indices and a mutable list
 * of the nodes whose successors are being read. Before that it computes, per character, whether it
 * has a non-space proposal or a horizontally overlapping neighbour, and stores that flag on each
 * of its proposal nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvroLia.Messaging;
using EvroLia.Graph;

namespace EvroLia.DocumentObjects
{
    public static class CharGraphHelper
    {
        /// <summary>
        /// Breadth-first copy of characterGraph: each character node is dequeued once and
        /// ProcessSuccessors expands it, creating proposal nodes for successors seen for the first
        /// time and only adding edges for ones already mapped. The start character node is mapped
        /// to a one-element list holding the proposal graph's own Start, so the first successors
        /// get linked from it. Proposal nodes built this way always carry HasNonSpaceParallel =
        /// false.
        /// </summary>
        public static void GenerateProposalGraph(DirectedGraph_ReferenceBased_WithNodeList<Character, int> characterGraph, out DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int> proposalGraph)
        {
            proposalGraph = new DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int>();
            DirectedGraph_ReferenceBased_Node<Character, int> startCharNode = characterGraph.Start as DirectedGraph_ReferenceBased_Node<Character, int>;
            DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> startProposalNode = proposalGraph.Start as DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>;

            Queue<DirectedGraph_ReferenceBased_Node<Character, int>> openCharGraphNodes = new Queue<DirectedGraph_ReferenceBased_Node<Character, int>>();
            openCharGraphNodes.Enqueue(startCharNode);

            Dictionary<DirectedGraph_ReferenceBased_Node<Character, int>, List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>>> charToProp = new Dictionary<DirectedGraph_ReferenceBased_Node<Character, int>, List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>>>();
            List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>> openProposalGraphNodes = new List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>>();
            openProposalGraphNodes.Add(startProposalNode);
            // Seeding charToProp with the start node also keeps the start character from being
            // expanded again if some edge leads back to it; such an edge only links to the
            // proposal Start.
            charToProp.Add(startCharNode, openProposalGraphNodes);

            while(openCharGraphNodes.Count > 0)
            {
                DirectedGraph_ReferenceBased_Node<Character, int> charNode = openCharGraphNodes.Dequeue();
                // The lookup cannot miss: a character node is only enqueued right after
                // AddNewProposals has stored its entry, and the start node was stored above.
                openProposalGraphNodes = charToProp[charNode];
                ProcessSuccessors(characterGraph, proposalGraph, charNode, openProposalGraphNodes, ref charToProp, ref openCharGraphNodes);
            }
        }

        

        /// <summary>
        /// Reads graphTopology as a run of successor lists, each ended by -1: the first list names
        /// the successors of Start, and the k-th following one names those of the k-th character
        /// (1-based). Inside a list a positive value n means characters[n - 1] and 0 means End.
        /// Example: [1, -1, 2, -1, 0, -1] for characters A and B gives Start→A, A→B and B→End, with
        /// one node per proposal of each character.
        /// </summary>
        public static void GenerateProposalGraph(List<Character> characters, List<int> graphTopology, out DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int> proposalGraph)
        {
            proposalGraph = new DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int>();
            DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> startProposalNode = proposalGraph.Start as DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>;
            // Computed up front because each proposal node receives its character's flag when it
            // is created, and the flag can depend on other characters in the list.
            Dictionary<Character, bool> charToHasNonSpaceParallelDictionary = GenerateNoSpaceParallelDictionary(characters, graphTopology);
            // Maps a 1-based character index to the graph indices of its proposal nodes, so a
            // character named in several lists gets its nodes only once.
            Dictionary<int, List<int>> graphToListTranslator = new Dictionary<int, List<int>>();

            // Starts at -1 so the first -1 marker advances it to 0, the first character of the
            // list.
            int currentCharacterIndex = -1;
            

            // Holds the nodes whose successors the current list describes; it starts as just Start
            // and is refilled in place by StartNewSuccessorList at each -1.
            List<IDirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>> activeProposalGraphNodes = new List<IDirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>>();
            activeProposalGraphNodes.Add(startProposalNode);

         

            foreach (int index in graphTopology)
            {
                // Values equal to characters.Count are accepted because positive indices are
                // 1-based; anything larger throws a Hint before any graph change for that value.
                if (index > characters.Count)
                {
                    throw new Hint(HintType.CharacterGraphIndexOutOfBounds);
                }
                if (index != -1)
                {
                    ProcessSuccessorIndexFromTopology(characters, proposalGraph, graphToListTranslator, activeProposalGraphNodes, index, charToHasNonSpaceParallelDictionary);
                } 
                else 
                {
                    currentCharacterIndex++;
                    StartNewSuccessorList(characters, proposalGraph, graphToListTranslator, currentCharacterIndex, activeProposalGraphNodes, charToHasNonSpaceParallelDictionary);                    
                }
            }
            
        }

        /// <summary>
        /// Expands one character node. A successor that is End links every current proposal node to
        /// the proposal graph's End. An unmapped successor gets fresh proposal nodes via
        /// AddNewProposals. A mapped one gets an edge from each current proposal node to each of
        /// its proposal nodes: with two current proposals and three successor proposals that adds
        /// six edges.
        /// </summary>
        private static void ProcessSuccessors(DirectedGraph_ReferenceBased_WithNodeList<Character, int> characterGraph, DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int> proposalGraph, DirectedGraph_ReferenceBased_Node<Character, int> currentOpenCharGraphNode, List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>> correspondingProposalList, ref Dictionary<DirectedGraph_ReferenceBased_Node<Character, int>, List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>>> charToProp, ref Queue<DirectedGraph_ReferenceBased_Node<Character, int>> openCharGraphNodes)
        {
            DirectedGraph_ReferenceBased_Node<Character, int> endCharNode = characterGraph.End as DirectedGraph_ReferenceBased_Node<Character, int>;
            DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> endProposalNode = proposalGraph.End as DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>;
            foreach (DirectedGraph_ReferenceBased_Node<Character, int> currentSuccessorCharGraphNode in currentOpenCharGraphNode.Successors)
            {

                // End is compared by reference and handled apart because it maps to the proposal
                // graph's End rather than to new proposal nodes.
                if (currentSuccessorCharGraphNode != endCharNode)
                {
                    if (!charToProp.ContainsKey(currentSuccessorCharGraphNode))
                    {
                        AddNewProposals(proposalGraph, currentSuccessorCharGraphNode, correspondingProposalList, ref charToProp, ref openCharGraphNodes);
                    }
                    else
                    {

                        List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>> proposalSuccessors = new List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>>();
                        Boolean success = charToProp.TryGetValue(currentSuccessorCharGraphNode, out proposalSuccessors);
                        
                        if (success)
                        {
                            foreach (DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> proposalSuccessor in proposalSuccessors)
                            {
                                foreach (DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> proposalPredecessor in correspondingProposalList)
                                {
                                    proposalGraph.AddEdge(proposalPredecessor, proposalSuccessor);
                                }
                            }
                        }

                    }
                }
                else
                {
                    foreach (DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> proposalNode in correspondingProposalList)
                    {
                        proposalGraph.AddEdge(proposalNode, endProposalNode);
                    }
                }
            }

        }

        /// <summary>
        /// Creates one proposal node per proposal of the successor character. The first predecessor
        /// proposal node receives the new node through InsertNodeAfter, with the proposal's total
        /// confidence as the int argument, and every further predecessor only gets an AddEdge to
        /// it. The nodes are stored in charToProp before the character is enqueued. If the
        /// predecessor list is empty no node is made and the character is recorded with an empty
        /// list.
        /// </summary>
        private static void AddNewProposals(DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int> proposalGraph, DirectedGraph_ReferenceBased_Node<Character, int> currentSuccessorCharGraphNode, List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>> correspondingProposalList, ref Dictionary<DirectedGraph_ReferenceBased_Node<Character, int>, List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>>> charToProp, ref Queue<DirectedGraph_ReferenceBased_Node<Character, int>> openCharGraphNodes)
        {
            List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>> proposalSuccessors = new List<DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>>();
            foreach (CharacterProposal successorProposal in currentSuccessorCharGraphNode.Data.Proposals)
            {
                // The flag is fixed to false here; only the list-based overload computes it.
                CharacterProposalWithGraphInfo successorProposalWithGraphInfo = new CharacterProposalWithGraphInfo(successorProposal, false);
                DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> successorProposalGraphNode = null;

                foreach (DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> correspondingProposal in correspondingProposalList)
                {
                    if (successorProposalGraphNode == null)
                    {
                        successorProposalGraphNode = proposalGraph.InsertNodeAfter(successorProposalWithGraphInfo, successorProposal.GetTotalConfidence(), correspondingProposal) as DirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>;
                        proposalSuccessors.Add(successorProposalGraphNode);

                    }
                    else
                    {
                        proposalGraph.AddEdge(correspondingProposal, successorProposalGraphNode);
                    }

                }
            }

            charToProp.Add(currentSuccessorCharGraphNode, proposalSuccessors);
            openCharGraphNodes.Enqueue(currentSuccessorCharGraphNode);
        }

        /// <summary>
        /// Handles one non-negative topology value for the current active nodes. A nonzero value
        /// refers to characters[index - 1]. On first sight its proposal nodes are inserted and
        /// recorded under index in indexTranslator; on later sight the recorded nodes are reused.
        /// In both cases each active node gets an edge to each of them.
        /// </summary>
        private static void ProcessSuccessorIndexFromTopology(List<Character> characters, DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int> proposalGraph, Dictionary<int, List<int>> indexTranslator, List<IDirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>> activeProposalGraphNodes, int index, Dictionary<Character, bool> characterNonSpaceParallelDictionary)
        {
            if (index != 0)
            {
                // Add the Proposals as nodes to the graph and start to link them
                if (!indexTranslator.ContainsKey(index))
                {
                    // successor index is traversed first time; generate a new proposal node list and insert them into the graph
                    List<int> graphIndices = new List<int>();
                    // index is 1-based here because 0 already stands for End, so index 1 reaches
                    // characters[0].
                    Character character = characters[index - 1];
                    bool hasNonSpaceParallel = characterNonSpaceParallelDictionary[character];
                    foreach (CharacterProposal proposal in character.Children)
                    {
                        CharacterProposalWithGraphInfo proposalWithGraphInfo = new CharacterProposalWithGraphInfo(proposal, hasNonSpaceParallel);
                        proposalGraph.InsertNode(proposalWithGraphInfo);
                        // The new node's position is taken as the node count minus one, and
                        // GetNode reads it back by that position here and in later calls.
                        int currentIndex = proposalGraph.GetTotalNumberOfNodes() - 1;
                        graphIndices.Add(currentIndex);

                        // Go through all proposal graph nodes of the current active list and link them to the just-added graph node
                        foreach (IDirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> activeProposalGraphNode in activeProposalGraphNodes)
                        {

                            proposalGraph.AddEdge(activeProposalGraphNode, proposalGraph.GetNode(currentIndex));
                        }

                    }
                    indexTranslator.Add(index, graphIndices);

                }
                else
                {

                    // successor index has already been generated; link all the indices together
                    List<int> graphIndices = indexTranslator[index];

                    // Go through all proposal graph nodes of the current active list and link them to the already existing graph nodes
                    foreach (int graphIndex in graphIndices)
                    {
                        foreach (IDirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> activeProposalGraphNode in activeProposalGraphNodes)
                        {

                            proposalGraph.AddEdge(activeProposalGraphNode, proposalGraph.GetNode(graphIndex));
                        }
                    }


                }
            } 
            else
            {
                // link current active list to end of the graph
                foreach (IDirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int> activeProposalGraphNode in activeProposalGraphNodes)
                {
                    proposalGraph.AddEdge(activeProposalGraphNode, proposalGraph.End);
                }
            }
            
        }

        /// <summary>
        /// Called at each -1 with the 0-based index of the character whose successor list comes
        /// next; its key in indexTranslator is that index plus 1. If the character has no nodes
        /// yet, they are created without incoming edges, since no earlier list named it. Past the
        /// last character, as after the final -1, the active list is left unchanged.
        /// </summary>
        private static void StartNewSuccessorList(List<Character> characters, DirectedGraph_ReferenceBased_WithNodeList<CharacterProposalWithGraphInfo, int> proposalGraph, Dictionary<int, List<int>> indexTranslator, int characterListIndex, List<IDirectedGraph_ReferenceBased_Node<CharacterProposalWithGraphInfo, int>> activeProposalGraphNodes, Dictionary<Character, bool> charToHasNonSpaceParallelDictionary)
        {
            // add proposal nodes of next character in the graph if characterListIndex is inbound
            if (characterListIndex < characters.Count)
            {
                if (!indexTranslator.ContainsKey(characterListIndex + 1))
                {
                    // next successor list has not yet been generated, so generate it

                    Character nextCharacter = characters[characterListIndex];
                    List<int> graphIndices = new List<int>();
                    bool hasNonSpaceParallel = charToHasNonSpaceParallelDictionary[nextCharacter];
                    foreach (CharacterProposal proposal in nextCharacter.Children)
                    {

                        proposalGraph.InsertNode(new CharacterProposalWithGraphInfo(proposal, hasNonSpaceParallel));
                        int currentIndex = proposalGraph.GetTotalNumberOfNodes() - 1;
                        graphIndices.Add(currentIndex);
                    }
                    // The block below runs whether or not the nodes were just created, so after it
                    // the active list holds this character's proposal nodes.
                    indexTranslator.Add(characterListIndex + 1, graphIndices);

                }
                {

                    // take the nodes of the next successor list
                    List<int> graphIndices = indexTranslator[characterListIndex + 1];

                    // Empty the active List - this will now be the list of the new nodes!
                    activeProposalGraphNodes.Clear();

                    // Bring new nodes in as current "active"
                    foreach (int graphIndex in graphIndices)
                    {

                        // The list is cleared and refilled rather than replaced because
                        // GenerateProposalGraph keeps this same List object and passes it to the
                        // next call.
                        activeProposalGraphNodes.Add(proposalGraph.GetNode(graphIndex));
                    }

                }



            }

            
        }

        /// <summary>
        /// Gives every character a flag that is true when any of its proposals is not a space, or
        /// else when another character in the list overlaps it horizontally, in which case the
        /// partner is flagged true as well. Characters are taken from the end of a working copy and
        /// removed once decided. Example: for [A, B, C] where C has only space proposals and
        /// overlaps B, C is checked first, B and C are both stored as true and removed, and A is
        /// checked last.
        /// </summary>
        private static Dictionary<Character, bool> GenerateNoSpaceParallelDictionary(List<Character> inputList, List<int> graphTopology)
        {
            List<Character> copyList = new List<Character>(inputList);
            Dictionary<Character, bool> charToHasNonSpaceParallelDictionary = new Dictionary<Character, bool>();

            while (copyList.Count > 0)
            {
                int index = copyList.Count - 1;
                Character character = copyList[index];
                Boolean characterHasNonSpaceParallel = false;

                if (character != null)
                {
                    // Check if the final proposal contains a non-Space code
                    foreach (CharacterProposal proposal in character.Proposals)
                    {
                        if (!proposal.IsSpace())
                        {
                            characterHasNonSpaceParallel = true;
                            // The character is removed in the branch that sets the flag; the
                            // removal after the loop is guarded by the flag, so each character
                            // leaves the copy once.
                            copyList.RemoveAt(index);
                            break;
                        }
                    }

                    // if all proposals are of type space, check if there are other characters that horizontally overlap this one
                    if (!characterHasNonSpaceParallel)
                    {
                        // Scans the full input list, not the copy, so characters already decided
                        // can still count as overlap partners.
                        foreach (Character compareCharacter in inputList)
                        {
                            if (compareCharacter != character && OverlapsHorizontally(compareCharacter, character))
                            {
                                characterHasNonSpaceParallel = true;
                                copyList.RemoveAt(index);

                                //look for comparecharacter in the current list to avoid comparing twice
                                int compareIndex = copyList.IndexOf(compareCharacter);
                                // A partner no longer in the copy was already decided and stored,
                                // so its entry is left as it is.
                                if (compareIndex == -1)
                                {
                                    break;
                                } 
                                else
                                {
                                    // A partner still in the copy is removed and stored as true
                                    // right away, so the outer loop does not reach it.
                                    copyList.RemoveAt(compareIndex);
                                    charToHasNonSpaceParallelDictionary.Add(compareCharacter, characterHasNonSpaceParallel);
                                    break;
                                }

                            }
                        }
                    }
                }

                if (!characterHasNonSpaceParallel)
                {
                    copyList.RemoveAt(index);
                }
                charToHasNonSpaceParallelDictionary.Add(character, characterHasNonSpaceParallel);
            }

            return charToHasNonSpaceParallelDictionary;
        }

        /// <summary>
        /// Delegates to char1's geometry, passing char2's geometry and a fixed minimum horizontal
        /// overlap of 0.9.
        /// </summary>
        private static bool OverlapsHorizontally(Character char1, Character char2)
        {
            double minHorizontalOverlap = 0.9;

            Geometry.IntParallelogram geometry1 = char1.Geometry;
            bool overlapsHorizontally = geometry1.OverlapsParallelRectangleInHorizontalDirection(char2.Geometry, minHorizontalOverlap);

            return overlapsHorizontally;
        }

    }

    /// <summary>
    /// Wraps a CharacterProposal as a node value of the proposal graph, forwarding each member
    /// below to the wrapped proposal and adding the HasNonSpaceParallel flag set by
    /// CharGraphHelper.
    /// </summary>
    public class CharacterProposalWithGraphInfo : ICharacterProposal
    {
        /// <summary>
        /// True when the proposal's character has a non-space proposal or a horizontally
        /// overlapping neighbour; false for every node built from a character graph.
        /// </summary>
        public bool HasNonSpaceParallel;
        public CharacterProposal CharacterProposal;

        public CharacterProposalWithGraphInfo(CharacterProposal proposal, bool hasParallels)
        {
            CharacterProposal = proposal;
            HasNonSpaceParallel = hasParallels;
        }
	
        public bool Closes(char partner)
        {
            return CharacterProposal.Closes(partner);
        }

        public char Code { get { return CharacterProposal.Code; } }

        public CodeConfidence CodeConfidence{ get { return CharacterProposal.CodeConfidence; } }

        public Source CodeSource { get { return CharacterProposal.CodeSource; } }

        public int GetClassifierConfidence()
        {
            return CharacterProposal.GetClassifierConfidence();
        }

        public Page GetCorrespondingPage() 
        {
            return CharacterProposal.GetCorrespondingPage();
        }

        public int GetTotalConfidence()
        {
            return CharacterProposal.GetTotalConfidence();
        }

        public System.Globalization.UnicodeCategory GetUnicodeCategory()
        {
            return CharacterProposal.GetUnicodeCategory();
        }

        public bool IsDigit()
        {
            return CharacterProposal.IsDigit();
        }

        public bool IsDuplicate(CharacterProposal other)
        {
            return CharacterProposal.IsDuplicate(other);
        }

        public bool IsLetter()
        {
            return CharacterProposal.IsLetter();
        }

        public bool IsLetterOrDigit()
        {
            return CharacterProposal.IsLetterOrDigit();
        }

        public bool IsLower()
        {
            return CharacterProposal.IsLower();
        }

        /// <summary>
        /// Null when the wrapped proposal's Parent is not a Character, because the cast uses as.
        /// </summary>
        public Character ParentCharacter {
	        get{return CharacterProposal.Parent as Character;}
        }

        public bool IsSeparator()
        {
            return CharacterProposal.IsSeparator();
        }

        public bool IsSpace()
        {
            return CharacterProposal.IsSpace();
        }

        public bool IsTotalReject()
        {
            return CharacterProposal.IsTotalReject();
        }

        public bool IsUpper()
        {
            return CharacterProposal.IsUpper();
        }

        /// <summary>
        /// Appends the flag to the wrapped proposal's text, for example " Parallels: True".
        /// </summary>
        public override string ToString()
        {
            string s = CharacterProposal.ToString();
            s += " Parallels: " + HasNonSpaceParallel.ToString();
            return s;
        }
    }
}
