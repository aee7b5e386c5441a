/*
 * Builds the catalogue of available components: four groups keyed by component type, each holding
 * one default instance of every component of that type. treeHed maps each type to its list.
 * keysOnOrder records the group order, since a Dictionary does not promise any enumeration order.
 * Groups must be created with addTreeHed before addComponent puts anything in them.
 */
using System.Collections.Generic;

namespace CsvTransformComponent
{
    /// <summary>
    /// 塊を木型にしているツリーのイメージで管理するクラス
    /// </summary>
    public class ComponentTable
    {
        /// <summary>
        /// プロパティ
        /// Key：コンポーネントの種類
        /// Value：そのコンポーネントの種類に該当するコンポーネントの一覧
        /// </summary>
        public Dictionary<CTC_Base.EnComponentType, List<CTC_Base>> treeHed { get; set; }

        /// <summary>
        /// Tableが保有するプロパティのKeyを、順序通りに提供する。
        /// </summary>
        public List<CTC_Base.EnComponentType> keysOnOrder { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ComponentTable()
        {
            // Both collections are filled only by addTreeHed, which keeps them in step.
            treeHed = new Dictionary<CTC_Base.EnComponentType, List<CTC_Base>>();
            keysOnOrder = new List<CTC_Base.EnComponentType>();

            // TreeHedの頭を作る
            addTreeHed(CTC_Base.EnComponentType.ctAll);
            // The group order is all, record, one field, two fields, and keysOnOrder keeps this
            // order.
            addTreeHed(CTC_Base.EnComponentType.ctRecord);
            addTreeHed(CTC_Base.EnComponentType.ctOneField);
            addTreeHed(CTC_Base.EnComponentType.ctTwoField);

            // 全体部分
            this.addComponent(CTC_Base.EnComponentType.ctAll, new CTCA_Replace());
            // Five whole-file components, stored in the order they are added here.
            this.addComponent(CTC_Base.EnComponentType.ctAll, new CTCA_ToFull());
            this.addComponent(CTC_Base.EnComponentType.ctAll, new CTCA_ToHalf());
            this.addComponent(CTC_Base.EnComponentType.ctAll, new CTCA_ToLower());
            this.addComponent(CTC_Base.EnComponentType.ctAll, new CTCA_ToUpper());

            // レコード部分
            this.addComponent(CTC_Base.EnComponentType.ctRecord, new CTCR_OutOfOperation());
            this.addComponent(CTC_Base.EnComponentType.ctRecord, new CTCR_OutOfResult());
            this.addComponent(CTC_Base.EnComponentType.ctRecord, new CTCR_ToFull());
            this.addComponent(CTC_Base.EnComponentType.ctRecord, new CTCR_ToHalf());
            this.addComponent(CTC_Base.EnComponentType.ctRecord, new CTCR_ToLower());
            this.addComponent(CTC_Base.EnComponentType.ctRecord, new CTCR_ToUpper());
        
            // フィールド対象。１項目
            this.addComponent(CTC_Base.EnComponentType.ctOneField, new CTCF_OutOfResult());
            this.addComponent(CTC_Base.EnComponentType.ctOneField, new CTCF_Replace());
            this.addComponent(CTC_Base.EnComponentType.ctOneField, new CTCF_SearchReplace());
            this.addComponent(CTC_Base.EnComponentType.ctOneField, new CTCF_Separate());
            this.addComponent(CTC_Base.EnComponentType.ctOneField, new CTCF_FAO());
            this.addComponent(CTC_Base.EnComponentType.ctOneField, new CTCF_ToFull());
            this.addComponent(CTC_Base.EnComponentType.ctOneField, new CTCF_ToHalf());
            this.addComponent(CTC_Base.EnComponentType.ctOneField, new CTCF_ToLower());
            this.addComponent(CTC_Base.EnComponentType.ctOneField, new CTCF_ToUpper());

            // フィールド対象。複数
            this.addComponent(CTC_Base.EnComponentType.ctTwoField, new CTCFT_Convine());
            this.addComponent(CTC_Base.EnComponentType.ctTwoField, new CTCFT_FAO());
        }

        /// <summary>
        /// コンポーネント塊部分を追加
        /// </summary>
        /// <param name="componentType"></param>
        private void addTreeHed(CTC_Base.EnComponentType componentType)
        {
            // Dictionary.Add throws ArgumentException for a type already present, so each type can
            // head only one group.
            treeHed.Add(componentType, new List<CTC_Base>());
            keysOnOrder.Add(componentType);
        }

        /// <summary>
        /// コンポーネント塊にコンポーネントが該当するようにコンポーネントを追加
        /// </summary>
        /// <param name="componentType"></param>
        /// <param name="component"></param>
        private void addComponent(CTC_Base.EnComponentType componentType, CTC_Base component)
        {
            // The indexer throws KeyNotFoundException when the group was never created, which is
            // why the constructor adds all four groups first.
            treeHed[componentType].Add(component);
        }
    }
}
