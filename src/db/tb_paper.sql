CREATE TABLE tb_paper (id int PRIMARY KEY, paperType nvarchar(50), publishDate datetime);
INSERT INTO tb_paper VALUES (1, 'weekly', '2006-05-07'), (2, 'daily', '2006-05-08'), (3, 'daily', '2006-5-9'), (4, 'daily', '2006-05-10');
