/*
 * Holds the ordered list of transformation components with the file loading and saving settings,
 * and moves components within that list. The XmlArrayItem attributes name the concrete component
 * types so XmlSerializer can write and read the polymorphic list. The move methods swap neighbours
 * in place and return the new position, or the unchanged position when nothing can move.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CsvTransformComponent;

namespace CsvTransformComponent
{
    public class CTC_Manager
    {
        //コンポーネントなどの情報
        [XmlArrayItem(typeof(CTCA_ToFull))]
        [XmlArrayItem(typeof(CTCR_OutOfResult))]
        [XmlArrayItem(typeof(CTCF_ToUpper))]
        [XmlArrayItem(typeof(CTCFT_FAO))]
        [XmlArrayItem(typeof(CTCR_ToHalf))]
        [XmlArrayItem(typeof(CTCF_ToHalf))]
        [XmlArrayItem(typeof(CTCA_Replace))]
        [XmlArrayItem(typeof(CTCA_ToHalf))]
        [XmlArrayItem(typeof(CTCA_ToLower))]
        [XmlArrayItem(typeof(CTCA_ToUpper))]
        [XmlArrayItem(typeof(CTCR_OutOfOperation))]
        [XmlArrayItem(typeof(CTCFT_Convine))]
        [XmlArrayItem(typeof(CTCR_ToFull))]
        [XmlArrayItem(typeof(CTCF_ToLower))]
        [XmlArrayItem(typeof(CTCR_ToLower))]
        [XmlArrayItem(typeof(CTCR_ToUpper))]
        [XmlArrayItem(typeof(CTCF_OutOfResult))]
        [XmlArrayItem(typeof(CTCF_Replace))]
        [XmlArrayItem(typeof(CTCF_SearchReplace))]
        [XmlArrayItem(typeof(CTCF_Separate))]
        [XmlArrayItem(typeof(CTCF_FAO))]
        [XmlArrayItem(typeof(CTCF_ToFull))]
        public List<CTC_Base> components { get; set; }

        public CTC_LoadingInfo loadingInfo { get; set; }        //読み込み情報
        public CTC_SavingInfo savingInfo { get; set; }          //保存情報

        // コンストラクター
        public CTC_Manager()
        {
            this.loadingInfo = new CTC_LoadingInfo();
            this.savingInfo = new CTC_SavingInfo();
            // All three start non-null so a new manager can be used straight away, before any
            // component is added.
            this.components = new List<CTC_Base>();
        }

        //2つのコンポーネントをスワップする
        public void swapComponent(CTC_Base component1, CTC_Base component2)
        {
            // IndexOf finds the first match by Equals, so a component listed twice is only swapped
            // at its first position; passing the same component twice leaves the list unchanged.
            int index1 = this.components.IndexOf(component1);
            int index2 = this.components.IndexOf(component2);

            // A component missing from the list makes the call a silent no-op.
            if (index1 == -1 || index2 == -1)
            {
                return;
            }

            this.components[index1] = component2;
            this.components[index2] = component1;
        }

        //指定したコンポーネントを前に動かす
        public int toBeforeComponent(CTC_Base component)
        {
            int index = this.components.IndexOf(component);

            //最初の要素なので何もしない
            if (index < 1)
            {
                // index < 1 covers both the first element (0) and a component not in the list
                // (-1); returning it unchanged lets callers tell that nothing moved.
                return index;
            }

            //前と入れ替えて、indexを返す
            this.components[index] = this.components[index - 1];
            this.components[index - 1] = component;

            // For [A, B, C], moving B gives [B, A, C] and returns 0.
            return index - 1;
        }

        //指定したコンポーネントを前に動かす
        public int toBeforeComponent(int index)
        {
            // An index outside the list throws from the List indexer before any move happens.
            return this.toBeforeComponent(this.components[index]);
        }

        //指定したコンポーネントを後ろに動かす
        public int toAfterComponent(CTC_Base component)
        {
            int index = this.components.IndexOf(component);

            //最後の要素なので何もしない
            if (index < 0 || index > this.components.Count - 2)
            {
                // With three components, index 2 exceeds Count - 2 = 1 and is returned as is, as
                // is -1 for a missing component.
                return index;
            }

            //後ろと入れ替えて、indexを返す
            this.components[index] = this.components[index + 1];
            this.components[index + 1] = component;

            return index + 1;
        }

        //指定したコンポーネントを後ろに動かす
        public int toAfterComponent(int index)
        {
            return this.toAfterComponent(this.components[index]);
        }
    }
}
