/*
 * Groups several sound entries with two bool options and moves the group to and from a Thrift
 * protocol. The list field travels as a Thrift list of structs, and each element is handled by
 * PlaySoundFrameConfig's own Read and Write. One call here therefore drives a nested walk over
 * every entry, each with its own field rules and Stop marker. As in the single-sound type, setters
 * mark __isset flags, and Write and ToString emit only flagged fields. The list must also be
 * non-null to be emitted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace AnimationEditor
{
    [Serializable]
    public class PlaySoundGroupFrameConfig : global::Thrift.Protocol.TAbstractBase, TBase
    {
        private List<PlaySoundFrameConfig> _playSoundGroup;
        private bool _randomSilence;
        private bool _followAni;
        [Serializable]
        public struct Isset {
            public bool playSoundGroup;
            public bool randomSilence;
            public bool followAni;
        }

        public Isset __isset;
        /// <summary>
        /// The getter returns the live list, so adding entries to it does not go through the
        /// setter. The flag was set when the list itself was assigned, so a list reached only
        /// through the getter and never assigned stays unflagged.
        /// </summary>
        public List<PlaySoundFrameConfig> PlaySoundGroup
        {
            get
            {
                return _playSoundGroup;
            }
            set
            {
                __isset.playSoundGroup = true;
                this._playSoundGroup = value;
            }
        }

        public bool RandomSilence
        {
            get
            {
                return _randomSilence;
            }
            set
            {
                __isset.randomSilence = true;
                this._randomSilence = value;
            }
        }

        public bool FollowAni
        {
            get
            {
                return _followAni;
            }
            set
            {
                __isset.followAni = true;
                this._followAni = value;
            }
        }
        
        /// <summary>
        /// Same loop as the other config types: read fields by ID until Stop. Unknown IDs and
        /// mismatched types are skipped, and absent fields keep their previous values.
        /// </summary>
        public void Read (global::Thrift.Protocol.TProtocol iprot)
        {
            iprot.IncrementRecursionDepth();
            try
            {
                TField field;
                iprot.ReadStructBegin();
                while (true)
                {
                    field = iprot.ReadFieldBegin();
                    if (field.Type == TType.Stop) { 
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            // On a list field the property is replaced by a fresh list before
                            // elements are added. Earlier contents are discarded rather than
                            // merged, and the flag becomes set.
                            if (field.Type == TType.List) {
                                {
                                    PlaySoundGroup = new List<PlaySoundFrameConfig>();
                                    // The header gives the element count, and the loop reads
                                    // exactly that many structs. A count of zero leaves an empty
                                    // list with its flag set.
                                    TList _list3 = iprot.ReadListBegin();
                                    for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                                    {
                                        PlaySoundFrameConfig _elem5 = new PlaySoundFrameConfig();
                                        // Each element's Read increments the recursion depth
                                        // again, so the entries count toward the protocol's depth
                                        // limit.
                                        _elem5.Read(iprot);
                                        PlaySoundGroup.Add(_elem5);
                                    }
                                    // Closes the list before ReadFieldEnd, matching the order
                                    // Write uses.
                                    iprot.ReadListEnd();
                                }
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 10:
                            if (field.Type == TType.Bool) {
                                RandomSilence = iprot.ReadBool();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 20:
                            if (field.Type == TType.Bool) {
                                FollowAni = iprot.ReadBool();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        default: 
                            TProtocolUtil.Skip(iprot, field.Type);
                            break;
                    }
                    iprot.ReadFieldEnd();
                }
                iprot.ReadStructEnd();
            }
            finally
            {
                iprot.DecrementRecursionDepth();
            }
        }
        
        public void Write(global::Thrift.Protocol.TProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                TStruct struc = new TStruct("PlaySoundGroupFrameConfig");
                oprot.WriteStructBegin(struc);
                TField field = new TField();
                // A null list is skipped even when flagged. An empty flagged list is written as a
                // list with count zero.
                if (PlaySoundGroup != null && __isset.playSoundGroup) {
                    field.Name = "playSoundGroup";
                    field.Type = TType.List;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    {
                        // The header declares Struct elements and the current Count, and the
                        // foreach must then write exactly that many. Changing the list during this
                        // loop makes List's enumerator throw.
                        oprot.WriteListBegin(new TList(TType.Struct, PlaySoundGroup.Count));
                        foreach (PlaySoundFrameConfig _iter6 in PlaySoundGroup)
                        {
                            // Each entry writes a complete struct, ending with its own Stop
                            // marker.
                            _iter6.Write(oprot);
                        }
                        oprot.WriteListEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                if (__isset.randomSilence) {
                    field.Name = "randomSilence";
                    field.Type = TType.Bool;
                    field.ID = 10;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(RandomSilence);
                    oprot.WriteFieldEnd();
                }
                // FollowAni uses ID 20 here as it does in PlaySoundFrameConfig, but the two are
                // separate fields on separate structs.
                if (__isset.followAni) {
                    field.Name = "followAni";
                    field.Type = TType.Bool;
                    field.ID = 20;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(FollowAni);
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Follows Write's conditions field by field, with comma separators between printed fields.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("PlaySoundGroupFrameConfig(");
            bool __first = true;
            if (PlaySoundGroup != null && __isset.playSoundGroup) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("PlaySoundGroup: ");
                // Append(object) calls List's ToString, which returns the type name, so the
                // individual entries are not printed.
                __sb.Append(PlaySoundGroup);
            }
            if (__isset.randomSilence) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("RandomSilence: ");
                __sb.Append(RandomSilence);
            }
            if (__isset.followAni) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("FollowAni: ");
                __sb.Append(FollowAni);
            }
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
