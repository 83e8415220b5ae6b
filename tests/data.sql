-- Test data: a leaders' document (100) under a sub-department of 6, a 通知 of department 6 (101),
-- and channel 10 with 23 documents of department 6 and one of department 61.
REPLACE INTO channel VALUES (1, 0, '政府信息'), (2, 1, '机构'), (3, 2, '领导'), (10, 0, '通知公告');
REPLACE INTO department VALUES (6, 0, '市政府', 1), (61, 6, '办公厅', 2), (62, 61, '秘书处', 3);
DELETE FROM document WHERE id IN (100, 101) OR chanid = 10;
INSERT INTO document (id, chanid, deptid, ChanName, title, keywords, publisher, field6, times, pubtime) VALUES
  (100, 3, 62, '领导', '市政府领导信息', 'k1,k2,k3,k4,k5,k6', '办公厅', 'ABC-001', '2025-03-04', '2024-01-01'),
  (101, 3, 6, '通知', '放假通知', 'k1,k2', '市政府', 'ABC-002', '1900-01-01', '2020-05-06'),
  (2000, 10, 61, '通知', '办公厅通知', '', '', 'IDX-X', NULL, '2025-06-01');
INSERT INTO document (id, chanid, deptid, ChanName, title, field6, times)
  SELECT 1000 + seq, 10, 6, '通知', concat('通知 A&B ', seq), concat('IDX-', seq), '2025-01-01' + INTERVAL seq DAY FROM seq_1_to_23;
REPLACE INTO template02 VALUES (100, '市政府', '人民路1号', '负责全面工作', '张三|市长; 李四|副市长;坏行;王五|a|b', '0571-1', '0571-2', '12345'),
  (101, '', '', '', '', '', '', '');
DELETE FROM documentaccessory WHERE fatherid = 100;
INSERT INTO documentaccessory (fatherid, filename, showname, relpath, edittype) VALUES
  (100, 'a.pdf', '', '/up/', 0), (100, 'b.doc', '通知原文', '/up/', 0), (100, 'c.doc', '旧件', '/up/', 1);
