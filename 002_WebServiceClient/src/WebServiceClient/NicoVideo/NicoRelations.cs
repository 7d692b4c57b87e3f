/*
 * Collects related videos keyed by video id in an ordered dictionary that supports lookup both by
 * position and by id. Entries arrive only through the internal Add. The generic, non-generic and
 * INicoRelations enumerators all walk the same dictionary and yield key/value pairs of id and
 * NicoRelation.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using WebServiceClient.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画ツリーの情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INicoRelations))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoRelations : IEnumerable<KeyValuePair<string, NicoRelation>>, INicoRelations
    {
        /// <summary>
        /// Created in the constructor; every entry that Add inserts is keyed by that relation's
        /// VideoId.
        /// </summary>
        protected OrderedDictionary<string, NicoRelation> _relations;
        
        public NicoRelations()
        {
            _relations = new OrderedDictionary<string, NicoRelation>();        
        }

        /// <summary>
        /// 指定したインデックスの動画関連を取得します。
        /// </summary>
        public NicoRelation this[int index]
        {
            get { return _relations[index]; }
        }

        /// <summary>
        /// Looks up an entry by the video id that Add used as its key, which is the text after the
        /// last '/' of the URL.
        /// </summary>
        public NicoRelation this[string videoId]
        {
            get { return _relations[videoId]; }
        }
        /// <summary>
        /// 動画関連の件数を取得します。
        /// </summary>
        public int Count
        {
            // Count is the only member that guards against a null dictionary, reporting 0 in that
            // case; the other members dereference _relations directly.
            get { return _relations != null ? _relations.Count : 0; }
        }

        /// <summary>
        /// 動画関連を追加します。
        /// </summary>
        /// <param name="relation">動画関連</param>
        internal void Add(NicoRelation relation)
        {
           _relations.Add(relation.VideoId, relation);
        }

        /// <summary>
        /// 指定した VideoId の動画関連を含んでいるかどうかを返します。
        /// </summary>
        /// <param name="videoId"></param>
        /// <returns></returns>
        public bool ContainsKey(string videoId)
        {
            return _relations.ContainsKey(videoId);
        }

        /// <summary>
        /// 関連動画の情報を文字列表現を返します。
        /// </summary>
        public override string ToString()
        {
            return String.Format("Count = {0}", Count);
        }

        IEnumerator<KeyValuePair<string, NicoRelation>> IEnumerable<KeyValuePair<string, NicoRelation>>.GetEnumerator()
        {
            return _relations.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _relations.GetEnumerator();
        }

        /// <summary>
        /// 列挙子を返します。
        /// </summary>
        System.Collections.IEnumerator INicoRelations.GetEnumerator()
        {
            // Routes COM callers through the non-generic IEnumerable implementation, so every
            // enumeration path draws on the same dictionary enumerator.
            return (this as System.Collections.IEnumerable).GetEnumerator();
        }

        /// <summary>
        /// 動画関連を返します。
        /// </summary>
        /// <param name="videoId"></param>
        /// <returns></returns>
        NicoRelation INicoRelations.FindValue(string videoId)
        {
            // Performs the same lookup as the string indexer, exposed under a method name for the
            // INicoRelations interface.
            return  _relations[videoId];
        }

    }
}
