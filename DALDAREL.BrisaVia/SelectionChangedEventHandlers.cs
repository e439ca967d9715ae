namespace DALDAREL.BrisaVia
{
	/// <summary>
	/// 選択範囲の開始位置が移動したときに呼び出されるイベントハンドラ。
	/// </summary>
	public delegate void SelectionStartChangedEventHandler(object sender, SelectionChangedEventArgs e);

	/// <summary>
	/// 選択範囲の長さが変更されたときに呼び出されるイベントハンドラ。
	/// </summary>
	public delegate void SelectionLengthChangedEventhandler(object sender, SelectionChangedEventArgs e);
}
