/*
 * Carries a sound reference, made of two strings and a bool, and converts it to and from a Thrift
 * protocol. Setters mark fields in __isset, and Read fills properties by field ID through those
 * setters. Write and ToString emit a string field only when it is both flagged and non-null; the
 * bool depends on its flag alone. PlaySoundGroupFrameConfig reads and writes this type as a list
 * element, so the field layout is shared with that container.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace AnimationEditor
{
    [Serializable]
    public class PlaySoundFrameConfig : global::Thrift.Protocol.TAbstractBase, TBase
    {
        private string _soundPath;
        private string _soundName;
        private bool _followAni;
        [Serializable]
        public struct Isset {
            public bool soundPath;
            public bool soundName;
            public bool followAni;
        }

        public Isset __isset;
        public string SoundPath
        {
            get
            {
                return _soundPath;
            }
            set
            {
                // Assigning null still sets the flag. Write then leaves the field out because of
                // its separate null check.
                __isset.soundPath = true;
                this._soundPath = value;
            }
        }

        public string SoundName
        {
            get
            {
                return _soundName;
            }
            set
            {
                __isset.soundName = true;
                this._soundName = value;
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
        /// Reads until the Stop marker. Properties absent from the input keep their current values
        /// and flags, so reading into a reused instance can mix old and new data.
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
                            // A string field that arrives with another wire type is skipped rather
                            // than converted.
                            if (field.Type == TType.String) {
                                SoundPath = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 10:
                            if (field.Type == TType.String) {
                                SoundName = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 20:
                            // FollowAni is taken only from a Bool on ID 20; anything else there is
                            // skipped and the old value stays.
                            if (field.Type == TType.Bool) {
                                FollowAni = iprot.ReadBool();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // Unknown IDs are skipped whole, so the stream stays aligned on the next
                        // field.
                        default: 
                            TProtocolUtil.Skip(iprot, field.Type);
                            break;
                    }
                    iprot.ReadFieldEnd();
                }
                // Must pair with ReadStructBegin even when the struct held no fields.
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
                TStruct struc = new TStruct("PlaySoundFrameConfig");
                oprot.WriteStructBegin(struc);
                TField field = new TField();
                // Both conditions are needed, so a flagged null path never reaches WriteString.
                if (SoundPath != null && __isset.soundPath) {
                    field.Name = "soundPath";
                    field.Type = TType.String;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(SoundPath);
                    oprot.WriteFieldEnd();
                }
                if (SoundName != null && __isset.soundName) {
                    field.Name = "soundName";
                    field.Type = TType.String;
                    field.ID = 10;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(SoundName);
                    oprot.WriteFieldEnd();
                }
                // A bool has no null case, so only the flag decides. A set flag writes false just
                // as it writes true.
                if (__isset.followAni) {
                    field.Name = "followAni";
                    field.Type = TType.Bool;
                    field.ID = 20;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(FollowAni);
                    oprot.WriteFieldEnd();
                }
                // Always written, even when no field was emitted, so the reader's loop can
                // terminate.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Uses Write's conditions. For example, with SoundName set to hit and the other two unset,
        /// the result is PlaySoundFrameConfig(SoundName: hit). Strings are not quoted, and bools
        /// print as True or False.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("PlaySoundFrameConfig(");
            bool __first = true;
            if (SoundPath != null && __isset.soundPath) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("SoundPath: ");
                __sb.Append(SoundPath);
            }
            if (SoundName != null && __isset.soundName) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("SoundName: ");
                __sb.Append(SoundName);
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
