/*
 * Holds the state of one spreadsheet control of a ButtonInfoKind, built from formula arguments.
 * Set reads caption, kind and the remaining arguments, rebuilds Args and ArgsString and seeds
 * Value for the kind, using TryParseButtonInfoKind and TryParseComboItems, which callers may also
 * use alone. While nothing is stored, Value falls back to a default for the kind, and a combo box
 * value written through it also becomes the caption. Equality and hashing look only at NeedRedraw,
 * Caption, Kind and ArgsString.
 */
using System;
using System.Collections.Generic;

using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    /// <summary>
    /// column,row order to tracking dynamic buttons
    /// </summary>
    public class ButtonInfo
    {
        /// <summary>
        /// Volatile, so a write from one thread is seen by reads on others without caching; Set
        /// turns it on.
        /// </summary>
        public volatile bool Enable;
        public bool NeedRedraw { get; set; }
        public string Caption { get; private set; }

        public ButtonInfoKind Kind { get; private set; }
        public string[] Args { get; private set; }
        /// <summary>
        /// The non-empty Args joined by spaces, or null when all are empty; ToString, Equals and
        /// GetHashCode use it.
        /// </summary>
        public string ArgsString { get; private set; }
        /// <summary>
        /// Null means unset; the Value getter then supplies the kind's default instead.
        /// </summary>
        private object m_Value = null;
        public object Value
        {
            get
            {
                // For an unset value, a combo box gives empty text, a checkbox false, and every
                // other kind its ToString text, e.g. "Go Exe a b".
                if (m_Value == null)
                {
                    if (Kind == ButtonInfoKind.ComboBox)
                    {
                        return string.Empty;
                    }
                    else if (Kind == ButtonInfoKind.Checkbox)
                    {
                        return false;
                    }

                    return this.ToString();
                }
                return m_Value;
            }
            set
            {
                // This compares references, so storing the same object is a no-op, but an equal
                // boxed value such as a second false is stored again.
                if (m_Value == value)
                {
                    return;
                }

                m_Value = value;

                if (Kind == ButtonInfoKind.ComboBox && m_Value != null)
                {
                    //做法打破了list的 set ， get的原则，没有Value和set 成对，但是避免在SpreadEngine里面去识别哪个地方是有combo kind 去专门写值。
                    Caption = m_Value.ToString();
                }
            }
        }

        /// <summary>
        /// Takes props[0] as caption, props[1] as kind name and props[2] onward as arguments. It
        /// returns false with fewer than three props, or for an Exe whose props[2] is empty; in
        /// that second case Caption and Kind are already updated but Args and Value are not.
        /// </summary>
        public bool Set(object[] props)
        {
            // These are set before any check, so even a rejected call marks the control for redraw
            // and enables it.
            NeedRedraw = true;
            Enable = true;
            if (props.Length < 3)
            {
                return false;
            }

            ButtonInfoKind kind;
            // An unknown or missing kind name falls back to Exe, which then needs a non-empty
            // props[2].
            if (!TryParseButtonInfoKind(props[1]?.ToString(), out kind))
            {
                kind = ButtonInfoKind.Exe;
            }

            Caption = props[0]?.ToString();
            // A combo box may keep an empty caption, since its value below falls back to the
            // selected item; other kinds get a fixed default caption.
            if (string.IsNullOrEmpty(Caption) && kind != ButtonInfoKind.ComboBox)
            {
                Caption = "לחץ";
            }

            Kind = kind;
            if (Kind == ButtonInfoKind.Exe && string.IsNullOrEmpty(props[2]?.ToString()))
            {
                return false;
            }

            // Args keeps every position from props[2] on, with null turned into empty text, while
            // ArgsString skips empties. Example: {"Go","exe","a",null,"b"} gives Args {"a","","b"}
            // and ArgsString "a b".
            Args = new string[props.Length - 2];
            ArgsString = null;
            for (int i = 2; i < props.Length; i++)
            {
                object prop = props[i];
                string str = "";
                if (prop != null)
                {
                    str = prop.ToString();
                }

                Args[i - 2] = str;
                if (str == "")
                {
                    continue;
                }

                ArgsString += str;
                // The separator depends on position, not on whether a later item is non-empty, so
                // arguments {"a",""} give "a " with a trailing space.
                if (i < props.Length - 1)
                {
                    ArgsString += " ";
                }
            }

            if (Kind == ButtonInfoKind.Checkbox)
            {
                Value = false;
                bool boolArg = false;
                // Only a real bool in props[2] checks the box; the text "TRUE" or a number leaves
                // it false.
                if (props[2] is bool)
                {
                    boolArg = (bool)props[2];
                }

                Value = boolArg;
            }
            else if (Kind == ButtonInfoKind.ComboBox)
            {
                // Writes m_Value directly rather than through Value, whose setter would copy the
                // text into Caption.
                m_Value = "";
                string selItem = "";
                List<KeyValuePair<string, string>> list;
                int index = 0;
                // The args are read as combo items; e.g. Args {"a,A|b,B,true"} gives (a,A) and
                // (b,B) with index 1, so selItem is "b".
                if (TryParseComboItems(Args, out list, out index))
                {
                    if (list.Count > 0)
                    {
                        selItem = list[index].Key;
                    }
                }

                // A non-empty caption wins over the selected item's value.
                m_Value = !string.IsNullOrEmpty(Caption) ? Caption : selItem;
            }
            else if (Kind == ButtonInfoKind.Copy)
            {
                // Copy expects its arguments in pairs; an odd count stores an error text as the
                // value, yet Set still returns true.
                if (Args.Length % 2 != 0)
                {
                    Value = "Error Params Number";
                }
            }
            return true;
        }

        /// <summary>
        /// Matches a kind name without regard to case, and "combo" and "combobox" both map to
        /// ComboBox. Unknown or empty text returns false and leaves bik as None.
        /// </summary>
        public static bool TryParseButtonInfoKind(string s, out ButtonInfoKind bik)
        {
            bik = ButtonInfoKind.None;

            if (string.IsNullOrEmpty(s))
            {
                return false;
            }

            switch (s.ToLower())
            {
                case "exe":
                    bik = ButtonInfoKind.Exe;
                    return true;
                case "message":
                    bik = ButtonInfoKind.Message;
                    return true;
                case "checkbox":
                    bik = ButtonInfoKind.Checkbox;
                    return true;
                case "combo":
                case "combobox":
                    bik = ButtonInfoKind.ComboBox;
                    return true;
                case "copy":
                    bik = ButtonInfoKind.Copy;
                    return true;
                case "func":
                    bik = ButtonInfoKind.Func;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads items as "value,caption,checked" text. A single argument is split on '|', while
        /// several arguments are one item each. The caption defaults to the value, and the last
        /// item whose third part parses as true is selected, otherwise index 0. Null or empty args
        /// return false with selIndex -1. Any other input yields at least one item, since Split
        /// always returns one part.
        /// </summary>
        public static bool TryParseComboItems(string[] args, out List<KeyValuePair<string, string>> list, out int selIndex)
        {
            list = new List<KeyValuePair<string, string>>();
            selIndex = -1;

            if (args == null || args.Length == 0)
            {
                return false;
            }

            List<string> items = new List<string>();
            if (args.Length == 1)
            {
                string[] splitItems = args[0].Split('|');
                items.AddRange(splitItems);
            }
            else
            {
                items.AddRange(args);
            }
            selIndex = 0;
            for (int i = 0; i < items.Count; i++)
            {
                string item = items[i];
                string[] valAndCaptionAndChecked = item.Split(',');
                string val = valAndCaptionAndChecked[0].Trim();
                string caption = val;
                if (valAndCaptionAndChecked.Length > 1)
                {
                    caption = valAndCaptionAndChecked[1].Trim();
                }

                bool b;
                if (valAndCaptionAndChecked.Length > 2 && bool.TryParse(valAndCaptionAndChecked[2], out b))
                {
                    if (b)
                    {
                        selIndex = i;
                    }
                }

                list.Add(new KeyValuePair<string, string>(val, caption));
            }

            return list.Count > 0;
        }

        public static string FixComboboxFormulaSelItem(string basef, object selval)
        {
            if (string.IsNullOrEmpty(basef))
            {
                return basef;
            }

            string replace = "";
            if (selval != null)
            {
                if (selval is string)
                {
                    replace = "\"" + selval + "\"";
                }
                else
                {
                    replace = selval.ToString();
                }
            }

            if (basef == (rx)(rx_i)"acebutton\\(([^,]+)")
            {
                replace = rx.Pre + "acebutton(\"" + selval + "\"" + rx.Post;
                return replace;
            }

            return basef;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2}", Caption, Kind, this.ArgsString);
        }

        /// <summary>
        /// Value and Enable are not compared, so two controls that differ only in their current
        /// value are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ButtonInfo item = obj as ButtonInfo;
            if (item == null)
            {
                return false;
            }

            return NeedRedraw == item.NeedRedraw
                    && Caption == item.Caption
                    && Kind == item.Kind
                    && this.ArgsString == item.ArgsString;
        }

        /// <summary>
        /// Combines the same fields that Equals compares, so equal instances hash alike; a null
        /// ArgsString adds nothing.
        /// </summary>
        public override int GetHashCode()
        {
            int baseHash = NeedRedraw.GetHashCode()
                        ^ Caption.GetHashCode()
                        ^ Kind.GetHashCode();
            if (this.ArgsString != null)
            {
                baseHash = baseHash ^ this.ArgsString.GetHashCode();
            }

            return baseHash;
        }
    }
}
