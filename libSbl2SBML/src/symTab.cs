/*
 * Symbol tables of the SBL translator. TSymbolList is an ArrayList of symTabNode entries that is
 * searched linearly by name, mainSymTab keeps the sub-models that qualified names refer to, and
 * symTab looks a name up across a model's six tables or among its reactions. Every lookup returns
 * the first match, so a name held twice is only ever found at its first occurrence.
 */
using System.Collections;

namespace libSbl2SBML
{
    public class symTabNode
    {
        public string name;
        public double value;
        public TStatusType status;
        public TSymbolType type;
        public TModel model;   // the sub-model this name stands for, in mainSymTab

        public symTabNode(string name, TStatusType status, TSymbolType type)
        {
            this.name = name;
            this.status = status;
            this.type = type;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class TSymbolList : ArrayList
    {
        /// <summary>
        /// Hides ArrayList's indexer with a typed one; because it casts, an element of another type
        /// that was added through a plain ArrayList reference throws InvalidCastException here.
        /// </summary>
        new public symTabNode this[int index]
        {
            get
            {
                return (symTabNode)base[index];
            }
        }

        new public int Add(symTabNode item)
        {
            return base.Add(item);
        }

        public bool find(string name)
        {
            int index = 0;
            return find(name, ref index);
        }

        /// <summary>
        /// index is only written on a match, so a caller must check the returned bool before using
        /// index.
        /// </summary>
        public bool find(string name, ref int index)
        {
            for (var i = 0; i < Count; i++)
            {
                if (this[i].name == name)
                {
                    index = i;
                    return true;
                }
            }
            return false;
        }

        public symTabNode getNode(string name)
        {
            int index = 0;
            return find(name, ref index) ? this[index] : null;
        }
    }

    /// <summary>The named models that "model.field" refers to.</summary>
    public static class mainSymTab
    {
        public static TSymbolList symbolList = new TSymbolList();
    }

    public static class symTab
    {
        /// <summary>
        /// Looks the name up in all the model's tables and returns its kind, or notApplicable when
        /// the name is unknown.
        /// </summary>
        public static TSymbolType searchAllTables(TModel model, string name, ref symTabNode node)
        {
            // The order of this array sets precedence: a name held in both variableRoot and
            // parameterRoot gives the node from variableRoot and that node's stored type.
            foreach (var table in new[] { model.variableRoot, model.externalRoot, model.parameterRoot,
                                          model.volumeRoot, model.ratesRoot, model.ratesOfChangeRoot })
            {
                var found = table.getNode(name);
                if (found != null)
                {
                    node = found;
                    return found.type;
                }
            }
            // If the name is in none of the tables, node is left as the caller passed it.
            return TSymbolType.notApplicable;
        }

        public static errorCode searchForFluxName(TModel model, string name, out int fluxNumber)
        {
            // On OK, fluxNumber ends as the matching reaction's index; on SyntaxError it ends
            // equal to the reaction count, so it is only a valid index when OK is returned.
            for (fluxNumber = 0; fluxNumber < model.reactionObj.reactionList.Count; fluxNumber++)
            {
                if (model.reactionObj.reactionList[fluxNumber].reactionName == name)
                    return errorCode.OK;
            }
            return errorCode.SyntaxError;
        }
    }
}
