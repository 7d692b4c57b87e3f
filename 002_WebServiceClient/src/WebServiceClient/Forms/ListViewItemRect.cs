namespace WebServiceClient.Forms {
	/// <summary>
	/// <see cref="System.Windows.Forms.ListView"/> の要素のサイズを指定します。
	/// </summary>
	public enum ListViewItemRect {
		/// <summary>
		/// アイコンとラベルを含む要素全体の境界線です。
		/// </summary>
		Bounds = 0,
		/// <summary>
		/// フィールド名の左側にあるアイコンの境界線です。
		/// </summary>
		Icon = 1,
		/// <summary>
		/// 表示フィールド ラベルの境界線です。
		/// </summary>
		Label = 2,
		/// <summary>
		/// アイコンとラベルを合わせた境界線です。
		/// </summary>
		SelectBounds = 3
	}
}
