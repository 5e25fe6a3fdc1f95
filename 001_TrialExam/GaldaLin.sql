-- The sample exam shipped as GaldaLin.db (the build runs schema.sql, then this file).
-- Question texts and explanations are RTF, with Japanese written as \u escapes.
INSERT INTO config VALUES (1, '下表から実施するコース名を選択してください。
コース実施前に、「操作方法について」で操作方法を必ずご確認ください。
コースの中断は可能ですが、アプリケーションを終了すると解答内容及び結果は全て破棄されます。
各コースの実施状況は、ステータスに表示されます。', '【模擬試験実施中の注意事項】
・制限時間を過ぎると、その時点で試験は終了します。
・「中断」でコース一覧に戻り、後から再開できます。
・見直したい問題には「チェック」を付けておくと、レビュー画面に○が表示されます。', '模擬試験サンプル', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO course VALUES (1, '基礎知識コース', '3問・10分', 600000, 'False', 600000, 0, '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO course VALUES (2, '練習コース', '1問・5分', 300000, 'False', 300000, 0, '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO category VALUES (1, 1, 'ハードウェア', '', '', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO category VALUES (2, 2, 'ソフトウェア', '', '', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO question VALUES (1, 1, 1, 'CPU', '{\rtf1\ansi\deff0{\fonttbl{\f0 MS UI Gothic;}}\f0\fs22 CPU\u12398?\u24441?\u21106?\u12392?\u12375?\u12390?\u26368?\u12418?\u-28567?\u20999?\u12394?\u12418?\u12398?\u12399?\u12393?\u12428?\u12363?\u12290?}', '{\rtf1\ansi\deff0{\fonttbl{\f0 MS UI Gothic;}}\f0\fs22 CPU\u12399?\u20027?\u-30184?\u25014?\u12363?\u12425?\u21629?\u20196?\u12434?\u21462?\u12426?\u20986?\u12375?\u12289?\u-30237?\u-30035?\u12375?\u12390?\u23455?\u-30644?\u12375?\u12414?\u12377?\u12290?}', 1, '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO question VALUES (2, 2, 2, 'OS', '{\rtf1\ansi\deff0{\fonttbl{\f0 MS UI Gothic;}}\f0\fs22 \u12458?\u12506?\u12524?\u12540?\u12486?\u12451?\u12531?\u12464?\u12471?\u12473?\u12486?\u12512?\u12398?\u20027?\u12394?\u27231?\u-32515?\u12434?\u12377?\u12409?\u12390?\u-28552?\u12403?\u12394?\u12373?\u12356?\u12290?}', '{\rtf1\ansi\deff0{\fonttbl{\f0 MS UI Gothic;}}\f0\fs22 \u12503?\u12525?\u12475?\u12473?\u31649?\u29702?\u12289?\u12513?\u12514?\u12522?\u31649?\u29702?\u12289?\u12501?\u12449?\u12452?\u12523?\u31649?\u29702?\u12399?OS\u12398?\u27231?\u-32515?\u12391?\u12377?\u12290?\u-30616?\u-30200?\u31639?\u12399?\u12450?\u12503?\u12522?\u12465?\u12540?\u12471?\u12519?\u12531?\u12398?\u27231?\u-32515?\u12391?\u12377?\u12290?}', 0, '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO question VALUES (3, 3, 2, '基数変換', '{\rtf1\ansi\deff0{\fonttbl{\f0 MS UI Gothic;}}\f0\fs22 \u27425?\u12398?\u31354?\u27396?\u12395?\u24403?\u12390?\u12399?\u12414?\u12427?\u12418?\u12398?\u12434?\u20837?\u21147?\u12375?\u12394?\u12373?\u12356?\u12290?\par 10\u-28622?\u25968?\u12398?10\u12434?2\u-28622?\u25968?\u12391?\u-30616?\u12377?\u12392?\u12304?1\u12305?\u12289?16\u-28622?\u25968?\u12391?\u-30616?\u12377?\u12392?\u12304?2\u12305?\u-248?\u22823?\u25991?\u23383?\u-247?\u12391?\u12377?\u12290?}', '{\rtf1\ansi\deff0{\fonttbl{\f0 MS UI Gothic;}}\f0\fs22 10 = 8 + 2 \u12394?\u12398?\u12391?2\u-28622?\u25968?\u12391?\u12399?1010\u12289?16\u-28622?\u25968?\u12391?\u12399?A\u12391?\u12377?\u12290?}', 2, '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO question VALUES (4, 1, 1, 'バイト', '{\rtf1\ansi\deff0{\fonttbl{\f0 MS UI Gothic;}}\f0\fs22 1\u12496?\u12452?\u12488?\u12399?\u20309?\u12499?\u12483?\u12488?\u12363?\u12290?}', '{\rtf1\ansi\deff0{\fonttbl{\f0 MS UI Gothic;}}\f0\fs22 1\u12496?\u12452?\u12488?\u12399?8\u12499?\u12483?\u12488?\u12391?\u12377?\u12290?}', 1, '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (1, 1, 1, 'False', '命令を解読して実行する', 'False', 'True', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (2, 1, 2, 'False', 'データを長期間保存する', 'False', 'False', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (3, 1, 3, 'False', '画面に文字を表示する', 'False', 'False', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (4, 1, 4, 'False', 'ネットワークに接続する', 'False', 'False', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (5, 2, 1, 'False', 'プロセス管理', 'False', 'True', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (6, 2, 2, 'False', 'メモリ管理', 'False', 'True', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (7, 2, 3, 'False', '表計算', 'False', 'False', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (8, 2, 4, 'False', 'ファイル管理', 'False', 'True', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (9, 3, 1, 'False', '1010、00001010', 'False', 'True', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (10, 3, 2, 'False', 'A', 'True', 'True', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (11, 4, 1, 'False', '4ビット', 'False', 'False', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (12, 4, 2, 'False', '8ビット', 'False', 'True', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO solution VALUES (13, 4, 3, 'False', '16ビット', 'False', 'False', '2026-12-01 00:00:00', '2026-12-01 00:00:00');
INSERT INTO course_qa_mapping VALUES (1, 1);
INSERT INTO course_qa_mapping VALUES (1, 2);
INSERT INTO course_qa_mapping VALUES (1, 3);
INSERT INTO course_qa_mapping VALUES (2, 4);
